/*
 * Draws a chart onto ChartCanvas as positioned WPF TextBlocks, one pass over 12 rows, placing a
 * sign label and the matching bodies in each row at coordinates taken from precomputed position
 * tables. BuildChart may first run DispatchShow. It then resets shared fields (Labels,
 * ItemPositions, LabelPositions, BodyCount), reads margins for the current ChartSelector from the
 * first active chartstyle row, and scales font sizes by widthScale and heightScale. ChartMode,
 * copied from ChartSelector, picks the layout. Modes 1, 4 and 5 index the tables by row, while
 * modes 2 and 3 index them by house number. ChartCode chooses whether a row lists bodies,
 * HouseOrder entries or a single HouseSigns value, and all coordinates pass through ToCanvasX and
 * ToCanvasY.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Data;
using System.Resources;
using LeoCalc;
using CityDB;
using SolvoTix;

namespace SolvoTix
{
    public sealed partial class LeoChart : UserControl
    {
        internal void BuildChart()
        {
            // ChartCode is forced to 0 only for the nested DispatchShow call and is put back
            // right after it. Code that later compares ChartCode against 62 must see the caller's
            // value, so the restore on the line after the call has to stay.
            byte dummy = ChartCode;
            // The nested DispatchShow call runs before Initialize and before anything in this
            // method touches the canvas, and only for ChartCode 62 with selector 2 or 3.
            if (ChartCode == 62 && (ChartSelector == 2 || ChartSelector == 3))
            {
                ChartCode = 0;
                DispatchShow();
            }
            ChartCode = dummy;

            // Both tables have ten entries and are indexed by body index. When ShowDignities is
            // on, HouseSigns[ColumnIndex] is compared against planetMask1 first and then
            // planetMask2 to choose an extra symbol run. The ColumnIndex < 10 guard below keeps
            // the lookup inside these ten entries.
            ushort[] planetMask1 = new ushort[] { 0, 1, 2, 10, 6, 4, 12, 7, 3, 9 };
            ushort[] planetMask2 = new ushort[] { 0, 7, 8, 4, 12, 10, 6, 1, 9, 3 };
            Initialize();
            string aspektee = "";

            int px = 0;
            int py = 0;
            // Fresh arrays on every build, so positions from an earlier build never remain.
            // ItemPositions has 13 rows because it is indexed by body index, which can reach
            // BodyCount = 12. LabelPositions has one row per chart row, 0 to 11.
            ItemPositions = new int[13, 2];
            LabelPositions = new int[12, 2];
            
            // BodyCount is the inclusive upper bound of every body loop below, so 9 means bodies 1
            // to 9, plus index 0 in the loops that start at 0. Package type 3 wins over every
            // ChartCode test: with ChartCode 81 and package type 3 the count is 10, not 12.
            if (GlobalFunction.gPackageType == 3)
            {
                BodyCount = 10;
            }
            else if (ChartCode == 81 || GlobalFunction.OptUNP)
            {
                BodyCount = 12;
            }
            else if (ChartCode == 82)
            {             
                BodyCount = 10;
            }
            else
            {
                BodyCount = 9;
            }

            // rowIndex is a field used here as a plain counter and later as the chart row index.
            // Labels is refilled from all 13 DefaultLabels entries on each build because ChartCode
            // 81 and 82 overwrite Labels entries further down.
            rowIndex = 0;
            while (rowIndex < 13)
            {
                Labels[rowIndex] = DefaultLabels[rowIndex];
                rowIndex += 1;
            }

            if (GlobalFunction.gPackageType == 3)
            {
                // For package type 3, Labels[10] becomes the first field of the expanded
                // AstroMunthaNm resource template, and the same value is kept in AstroMonthName.
                // Any other package type takes the default label.
                string[] fields = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroMunthaNm"), ref Resources);

                AstroMonthName = fields[0];
                Labels[10] = AstroMonthName;
            }
            else
            {
                Labels[10] = DefaultLabels[10];
            }

            // From here on, all layout branching reads ChartMode. ChartSelector is still used
            // below, but only to choose the margin column.
            ChartMode = ChartSelector;
            string ee;            
            double iu2;
            

            // iu2 is the text size for body labels and for the plain text placed in modes 2 and 3.
            // It starts as ThemeFontSize10 plus Padding and is rescaled by rr further down.
            iu2 = Metrics.ThemeFontSize10 + Padding;
            
            // FontSizeValue sizes sign labels and drives the aspect, degree and degree-mark runs.
            // For example, with ThemeFontSize10 = 20, LayoutVariant = 2 and Padding = 2, it is 20
            // - 5 + 2 = 17. LayoutVariant 0 or 11 skips the reduction and gives 22.
            FontSizeValue = (int)Metrics.ThemeFontSize10;
            if (this.LayoutVariant != 0 && this.LayoutVariant != 11)
            {
                FontSizeValue = (int)(Metrics.ThemeFontSize10 - 5);
            }        
            FontSizeValue = FontSizeValue + Padding;

            // iy is the smaller size used only by the legend drawn in mode 2.
            double iy = Metrics.ThemeFontSize07 + Padding;
            TextBlock aa; 
            Run run;

            string ii="";
            ClipX = 0;
            ClipY = 0;
            // 250 is the divisor for RatioX and RatioY and the base for the legend start offsets.
            BaseWidth = 250; BaseHeight = 250;
            DataTable dt = new DataTable();
            
            // Only dt.Rows[0] is read. An empty result makes the first margin line in the chosen
            // branch throw, while selectors outside 1 to 5 never touch the table.
            ii = "select * from chartstyle where active=1";
            dt = DBModule.GetDataTable(ii, "LeoMaster", true);

            double rr = 0;
            // ChartSelector 1 to 5 reads column N, S, B, O or W. Each column holds four
            // comma-separated integers, left,top,right,bottom, parsed with Convert.ToInt32. For
            // example "10,20,230,240" gives MarginLeft 10, MarginTop 20, MarginRight 230 and
            // MarginBottom 240. Any other selector leaves the four margins as they were.
            if (ChartSelector == 1)
            {
                MarginLeft = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["N"].ToString().Split(',')[0]));
                MarginTop = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["N"].ToString().Split(',')[1]));
                MarginRight = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["N"].ToString().Split(',')[2]));
                MarginBottom = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["N"].ToString().Split(',')[3]));
            }
            else if (ChartSelector == 2)
            {
                MarginLeft = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["S"].ToString().Split(',')[0]));
                MarginTop = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["S"].ToString().Split(',')[1]));
                MarginRight = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["S"].ToString().Split(',')[2]));
                MarginBottom = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["S"].ToString().Split(',')[3]));
            }
            else if (ChartSelector == 3)
            {
                MarginLeft = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["B"].ToString().Split(',')[0]));
                MarginTop = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["B"].ToString().Split(',')[1]));
                MarginRight = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["B"].ToString().Split(',')[2]));
                MarginBottom = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["B"].ToString().Split(',')[3]));
            }
            else if (ChartSelector == 4)
            {
                MarginLeft = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["O"].ToString().Split(',')[0]));
                MarginTop = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["O"].ToString().Split(',')[1]));
                MarginRight = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["O"].ToString().Split(',')[2]));
                MarginBottom = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["O"].ToString().Split(',')[3]));
            }            
            else if (ChartSelector == 5)
            {
                MarginLeft = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["W"].ToString().Split(',')[0]));
                MarginTop = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["W"].ToString().Split(',')[1]));
                MarginRight = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["W"].ToString().Split(',')[2]));
                MarginBottom = Convert.ToSingle(Convert.ToInt32(dt.Rows[0]["W"].ToString().Split(',')[3]));
            }
            // With MarginRight = 230, RatioX = 230 / 250 = 0.92. MarginRight holds a float, so the
            // division is not truncated to an integer.
            RatioX = MarginRight / BaseWidth; RatioY = MarginBottom / BaseHeight;
            // rr is the smaller of the two scale factors, averaged with 1 so fonts grow only half
            // as fast as the chart. For example, widthScale 1.6 and heightScale 1.2 give rr = (1.2
            // + 1) / 2 = 1.1. FontSizeValue 17 then becomes (int)18.7 = 18.
            rr = widthScale; if (heightScale < widthScale) rr = heightScale;
            rr = (rr + 1) / 2;
            FontSizeValue = (int)(FontSizeValue * rr);
            // iu2 and iy are truncated to whole numbers even though they are doubles.
            iu2 = (int)(iu2 * rr);
            iy = (int)(iy * rr);


            // The legend is drawn only when the border is shown, the package type is not 13,
            // ChartCode is one of 0, 61, 62, 65 or 99, and ChartMode is 2.
            if (HideBorder == false && GlobalFunction.gPackageType != 13)
            {
                if (ChartCode == 0 || ChartCode == 61 || ChartCode == 62 || ChartCode == 65|| ChartCode == 99)
                {
                    if (ChartMode == 2)
                    {
                        // The legend starts at a quarter of the base width plus 10 and a quarter
                        // of the base height plus 15, converted to canvas coordinates.
                        ColumnIndex = ToCanvasX(Convert.ToInt32(BaseWidth / 4 + 10));
                        ColumnOffset = ToCanvasY(Convert.ToInt32(BaseHeight / 4 + 15));

                        rowIndex = 0; 
                        // Ten legend entries in two columns of five. Each entry moves down 20 *
                        // heightScale pixels, rounded by Convert.ToInt32. After entry 4 the column
                        // jumps to half the base width and y returns to the starting row.
                        while (rowIndex < 10)
                        {
                            CurrentLabel = PlanetSymbols[rowIndex];
                            aa = new TextBlock();
                            run = new Run();
                            run.FontFamily = Metrics.ThemeFontFamily10; 
                            // Each entry is the body's label followed by a space and its symbol in
                            // a second font. Both runs use ThemeColorsA[rowIndex], so legend
                            // colour matches body colour. Only Labels 0 to 9 appear in the legend.
                            run.Text = Labels[rowIndex];
                            run.FontSize = iy;
                            run.Foreground = new SolidColorBrush(Palette.ThemeColorsA[rowIndex]);
                            aa.Inlines.Add(run);
                            run = new Run();

                            run.FontFamily =   Metrics.ThemeFontFamily21;
                            run.Text = " " + PlanetSymbols[rowIndex];
                            // A non-zero LayoutVariant shrinks only the symbol run, by 3 * rr
                            // points.
                            if (LayoutVariant != 0)
                                run.FontSize = iy - 3 * rr;
                            else
                                run.FontSize = iy;
                            run.Foreground = new SolidColorBrush(Palette.ThemeColorsA[rowIndex]);
                            aa.Inlines.Add(run);
                            // The Uid is the legend index as a string, which identifies the entry
                            // among the canvas children.
                            aa.Uid = rowIndex.ToString();
                            aa.TextAlignment = TextAlignment.Center;
                            Canvas.SetLeft(aa, ColumnIndex);
                            Canvas.SetTop(aa, ColumnOffset);
                            this.ChartCanvas.Children.Add(aa);
                            ColumnOffset += System.Convert.ToInt32(20 * heightScale);

                            if (rowIndex == 4)
                            {
                                ColumnIndex = ToCanvasX(Convert.ToInt32(BaseWidth / 2 + 10));
                                ColumnOffset = ToCanvasY(Convert.ToInt32(BaseHeight / 4 + 15));
                            }
                            rowIndex++;
                        }
                    }
                }
            }

            // ChartCode 62 starts from HouseOrder[1], and every other code from HouseSigns[0].
            // currentHouse starts equal to currentSign, and ActiveMonth starts from HouseOrder[1].
            // All three advance by one house per row at the bottom of the loop.
            if (ChartCode == 62)
                currentSign = HouseOrder[1];
            else
                currentSign = HouseSigns[0];
            currentHouse = currentSign;
            // ColumnOffset is the slot cursor: it is the column of the x value in a position
            // table, and the next column holds y. ItemCount only grows in the ChartCode 62 path
            // for modes 2 and 3.
            ColumnOffset = 0; ItemCount = 0;

            ActiveMonth = HouseOrder[1];

            // One iteration per row, 12 in all. Each iteration places that row's text and then
            // advances currentHouse, ActiveMonth and currentSign.
            rowIndex = 0;
            while (rowIndex < 12)
            {
                // MatchCount is how many bodies share this row's house, and it selects a denser
                // position table when a house is crowded. For example, if three of
                // HouseSigns[1..9] equal currentHouse, MatchCount is 3. Modes 2 and 3 also count
                // index 0. ChartCode 70 and above, other than 81 and 82, uses a fixed count of 2.
                MatchCount = 0;
                if ((ChartCode < 70 || ChartCode == 81||ChartCode==82))
                {
                    if (ChartCode == 62)
                    {
                        for (ColumnIndex = 1; ColumnIndex <= BodyCount; ColumnIndex++)
                        {
                            if (HouseSigns[ColumnIndex] == currentHouse)
                                MatchCount += 1;
                        }
                    }
                    else
                        if ((ChartMode == 2 || ChartMode == 3) )
                        {
                            for (ColumnIndex = 0; ColumnIndex <= BodyCount ; ColumnIndex++)
                            {
                                if (HouseSigns[ColumnIndex] == currentHouse)
                                    MatchCount += 1;
                            }
                        }
                        else
                        {
                            for (ColumnIndex = 1; ColumnIndex <= BodyCount ; ColumnIndex++)
                            {
                                if (HouseSigns[ColumnIndex] == currentSign)
                                    MatchCount += 1;
                            }
                        }
                }
                else
                    MatchCount = 2;

                ColumnIndex = 0; 

                // In modes 1, 4 and 5 the sign label takes slot 0, so one is added to the count.
                // Three bodies give 4, which picks PositionsMedium in mode 1 because 4 <= 5.
                if (ChartMode == 1 || ChartMode == 4 || ChartMode == 5)
                {
                    MatchCount += 1;

                    // Slot 0 (columns 0 and 1) of this row holds the sign label's position in
                    // whichever table the count selected.
                    switch (ChartMode)
                    {
                        case 1:
                            if (MatchCount <= 3)
                            {
                                px = ToCanvasX(PositionsSmall[rowIndex, ColumnIndex]);
                                py = ToCanvasY(PositionsSmall[rowIndex, ColumnIndex + 1]);
                            }
                            else if (MatchCount <= 5)
                            {
                                px = ToCanvasX(PositionsMedium[rowIndex, ColumnIndex]);
                                py = ToCanvasY(PositionsMedium[rowIndex, ColumnIndex + 1]);
                            }
                            else if (MatchCount <= 7)
                            {
                                px = ToCanvasX(PositionsLarge[rowIndex, ColumnIndex]);
                                py = ToCanvasY(PositionsLarge[rowIndex, ColumnIndex + 1]);

                            }
                            else
                            {
                                px = ToCanvasX(PositionsXLarge[rowIndex, ColumnIndex]);
                                py = ToCanvasY(PositionsXLarge[rowIndex, ColumnIndex + 1]);
                            }
                            break;
                        case 4:
                            if (MatchCount <= 6)
                            {
                                px = ToCanvasX(RingPositionsA[rowIndex, ColumnIndex]);
                                py = ToCanvasY(RingPositionsA[rowIndex, ColumnIndex + 1]);
                            }
                            else
                            {
                                px = ToCanvasX(RingPositionsB[rowIndex, ColumnIndex]);
                                py = ToCanvasY(RingPositionsB[rowIndex, ColumnIndex + 1]);
                            }
                            break;
                        case 5:
                            if (MatchCount <= 6)
                            {
                                px = ToCanvasX(ScreenPositionsA[rowIndex, ColumnIndex]);
                                py = ToCanvasY(ScreenPositionsA[rowIndex, ColumnIndex + 1]);
                            }
                            else
                            {
                                px = ToCanvasX(ScreenPositionsB[rowIndex, ColumnIndex]);
                                py = ToCanvasY(ScreenPositionsB[rowIndex, ColumnIndex + 1]);
                            }
                            break;

                    }
                    // SignNames and ThemeColorsB are indexed by currentSign - 1, so currentSign is
                    // expected to run from 1 to 12.
                    ee = SignNames[currentSign - 1];
                    // LabelPositions keeps the sign label coordinates of each row, indexed by row.
                    LabelPositions[rowIndex, 0] = px; LabelPositions[rowIndex, 1] = py;

                    aa = new TextBlock();
                    aa.Uid = "tx" + rowIndex.ToString();
                    aa.Text = SignNames[currentSign - 1].ToString();
                        aa.FontFamily = Metrics.ThemeFontFamily21;
                        aa.TextAlignment = TextAlignment.Center;
                        aa.Foreground = new SolidColorBrush(Palette.ThemeColorsB[currentSign - 1]);
                        aa.FontSize = FontSizeValue;
                        Canvas.SetLeft(aa, px);
                        Canvas.SetTop(aa, py);
                        this.ChartCanvas.Children.Add(aa);

                    // ColumnOffset is raised by 2 before each lookup, so the first matching body
                    // lands in slot 1 (columns 2 and 3), right after the sign label. The second
                    // body uses columns 4 and 5, and so on.
                    if (ChartCode < 70 || ChartCode == 81 || ChartCode == 82)
                    {
                        ColumnOffset = 0;
                        for (ColumnIndex = 1; ColumnIndex <= BodyCount; ColumnIndex++)
                        {
                            if (HouseSigns[ColumnIndex] == currentHouse)
                            {
                                ColumnOffset = ColumnOffset + 2;
                                // ChartCode 81 takes labels from AltLabels shifted by one (body 1
                                // reads AltLabels[0]). ChartCode 82 reads AlternateLabels at the
                                // same index. Both overwrite Labels for the rest of the build.
                                if (ChartCode == 81)
                                {
                                    Labels[ColumnIndex] = AltLabels[ColumnIndex-1];                                 
                                }
                                else if (ChartCode == 82)
                                {
                                    Labels[ColumnIndex] = this.AlternateLabels[ColumnIndex];                                    
                                }
                                aspektee = "";
                                // Only ChartCode 65 adds a prefix. GetAspectType returning 0 gives
                                // "-", 2 gives "+", and any other value gives no prefix. SignIndex
                                // is reused here as a temporary.
                                if (ChartCode == 65)
                                {
                                    SignIndex = GetAspectType(ColumnIndex);
                                    
                                    if (SignIndex == 0)
                                    {
                                        aspektee += "-";
                                    }
                                    else if (SignIndex == 2)
                                    {
                                        aspektee += "+";
                                    }                                    
                                }
                                switch (ChartMode)
                                {
                                    case 1:
                                        if (MatchCount <= 3)
                                        {
                                            px = ToCanvasX(PositionsSmall[rowIndex, ColumnOffset]);
                                            py = ToCanvasY(PositionsSmall[rowIndex, ColumnOffset + 1]);
                                        }
                                        else if (MatchCount <= 5)
                                        {
                                            px = ToCanvasX(PositionsMedium[rowIndex, ColumnOffset]);
                                            py = ToCanvasY(PositionsMedium[rowIndex, ColumnOffset + 1]);
                                        }
                                        else if (MatchCount <= 7)
                                        {
                                            px = ToCanvasX(PositionsLarge[rowIndex, ColumnOffset]);
                                            py = ToCanvasY(PositionsLarge[rowIndex, ColumnOffset + 1]);
                                        }
                                        else if (ColumnOffset < 18)
                                        {
                                            px = ToCanvasX(PositionsXLarge[rowIndex, ColumnOffset]);
                                            py = ToCanvasY(PositionsXLarge[rowIndex, ColumnOffset + 1]);
                                        }
                                        break;
                                    case 4:
                                        if (MatchCount <= 6)
                                        {
                                            px = ToCanvasX(RingPositionsA[rowIndex, ColumnOffset]);
                                            py = ToCanvasY(RingPositionsA[rowIndex, ColumnOffset + 1]);
                                        }
                                        else
                                        {
                                            px = ToCanvasX(RingPositionsB[rowIndex, ColumnOffset]);
                                            py = ToCanvasY(RingPositionsB[rowIndex, ColumnOffset + 1]);
                                        }
                                        break;
                                    case 5:
                                        if (MatchCount <= 6)
                                        {
                                            px = ToCanvasX(ScreenPositionsA[rowIndex, ColumnOffset]);
                                            py = ToCanvasY(ScreenPositionsA[rowIndex, ColumnOffset + 1]);
                                        }
                                        else
                                        {
                                            px = ToCanvasX(ScreenPositionsB[rowIndex, ColumnOffset]);
                                            py = ToCanvasY(ScreenPositionsB[rowIndex, ColumnOffset + 1]);
                                        }
                                        break;

                                }

                                ee = aspektee;                                
                                // ItemPositions is keyed by body index, not by row, so each body
                                // keeps the position of the row it was drawn in.
                                ItemPositions[ColumnIndex, 0] = px;
                                ItemPositions[ColumnIndex, 1] = py;

                                // The body text is built from up to six runs: aspect prefix,
                                // label, dignity text, dignity symbol, degree and degree mark. All
                                // of them share the Foreground colour ThemeColorsA[ColumnIndex]
                                // set below.
                                aa = new TextBlock();
                                aa.Uid = rowIndex.ToString();
                                run = new Run(aspektee);
                                run.FontSize = FontSizeValue - 3;                                
                                run.BaselineAlignment = BaselineAlignment.Center;
                                run.FontFamily = Metrics.ThemeFontFamily21;
                                aa.Inlines.Add(run);
                                    run = new Run(Labels[ColumnIndex]);
                                    run.FontFamily = Metrics.ThemeFontFamily10;
                                    run.FontSize = iu2;
                                    aa.Inlines.Add(run);
                                   
                                if (ShowDignities == true)
                                {
                                    // The Retro and Combust values of ActiveSet for this body are
                                    // cast to int and used as indexes into RetroLabels and
                                    // CombustLabels. The two strings are joined into one half-size
                                    // run raised to TextTop.
                                    run = new Run(RetroLabels[(int)GlobalFunction.ActiveSet.Retro[ColumnIndex]]+CombustLabels[(int)GlobalFunction.ActiveSet.Combust[ColumnIndex]]);
                                    run.BaselineAlignment = BaselineAlignment.TextTop;                                 
                                    run.FontSize = iu2 * 0.5;
                                    run.FontFamily = Metrics.ThemeFontFamily10;
                                    aa.Inlines.Add(run);

                                    // Bodies 10 to 12 never get a symbol run. Because of the
                                    // else-if, a body whose sign matches planetMask1 gets "\" and
                                    // never also "]".
                                    if (ColumnIndex < 10)
                                    {
                                        if (HouseSigns[ColumnIndex] == planetMask1[ColumnIndex])
                                        {
                                            ee = "\\";
                                            run = new Run(ee);                                        
                                            run.BaselineAlignment = BaselineAlignment.TextTop;                                            
                                            run.FontSize = iu2 * 0.5;
                                            // Both symbol runs name their font family directly
                                            // instead of using a theme font.
                                            run.FontFamily = new FontFamily("LeoPalmSymbol");
                                            aa.Inlines.Add(run);
                                        }
                                        else if (HouseSigns[ColumnIndex] == planetMask2[ColumnIndex])
                                        {
                                            ee = "]";
                                            run = new Run(ee);
                                            run.BaselineAlignment = BaselineAlignment.TextTop;
                                            run.FontSize = iu2 * 0.5;
                                            run.FontFamily = new FontFamily("LeoPalmSymbol");
                                            aa.Inlines.Add(run);
                                        }

                                    }

                                }
                                if (ShowDegrees == true)
                                {
                                    // The body's PlanetDegree goes through DegreeFormatter.Modulo
                                    // with 30 before FormatDegree writes the text into ee. A small
                                    // "o" raised to TextTop follows it as the degree mark.
                                    degreeFormatter.FormatDegree(DegreeFormatter.Modulo(GlobalFunction.ActiveSet.PlanetDegree[ColumnIndex], 30), out ee);
                                    run = new Run(ee);
                                    run.BaselineAlignment = BaselineAlignment.Center;                                   
                                    run.FontSize = FontSizeValue * 0.7; 
                                    run.FontFamily = Metrics.ThemeFontFamily21;
                                    aa.Inlines.Add(run);


                                    run = new Run("o");
                                    run.BaselineAlignment = BaselineAlignment.TextTop;
                                    run.FontSize = FontSizeValue * 0.5;
                                    run.FontFamily = Metrics.ThemeFontFamily21;
                                    aa.Inlines.Add(run);
                                    
                                }
                                // The Uid holds the row index, so every body drawn in one row
                                // shares the same Uid.
                                aa.Uid = rowIndex.ToString();
                                aa.TextAlignment = TextAlignment.Center;
                                aa.Foreground = new SolidColorBrush(Palette.ThemeColorsA[ColumnIndex]);
                                Canvas.SetLeft(aa, px);
                                Canvas.SetTop(aa, py);
                                this.ChartCanvas.Children.Add(aa);
                            }
                        }
                    }
                    else
                    {
                        // For ChartCode 70 and above, except 81 and 82, modes 1, 4 and 5 draw one
                        // bold number per row, in slot 1 of the A table. SignIndex wraps once. For
                        // example, HouseSigns[0] = 10 and row 4 give 14, then 2. One subtraction
                        // is enough while HouseSigns[0] is at most 12, since the sum stays at or
                        // below 23.
                        ColumnOffset = 2;
                        SignIndex = HouseSigns[0] + rowIndex;
                        if (SignIndex > 12)
                            SignIndex -= 12;

                        // The text shown is the HouseSigns value at SignIndex, coloured with
                        // ThemeColorsA[SignIndex].
                        aspektee = HouseSigns[SignIndex].ToString();

                        switch (ChartMode)
                        {
                            case 1:
                                 px = ToCanvasX(PositionsSmall[rowIndex, ColumnOffset]); py = ToCanvasY(PositionsSmall[rowIndex, ColumnOffset + 1]);
                                break;
                            case 4:
                                 px = ToCanvasX(RingPositionsA[rowIndex, ColumnOffset]); py = ToCanvasY(RingPositionsA[rowIndex, ColumnOffset + 1]);                                 
                                break;
                            case 5:
                                 px = ToCanvasX(ScreenPositionsA[rowIndex, ColumnOffset]); py = ToCanvasY(ScreenPositionsA[rowIndex, ColumnOffset + 1]);                            
                                break;

                        }
                         aa = new TextBlock();
                         aa.Uid = rowIndex.ToString();
                         aa.Text = aspektee;
                         aa.Uid = rowIndex.ToString();
                             aa.FontFamily = Metrics.ThemeFontFamily21;

                         aa.FontSize = FontSizeValue;
                         aa.FontWeight = FontWeights.Bold;
                         aa.TextAlignment = TextAlignment.Center;

                         aa.Foreground = new SolidColorBrush(Palette.ThemeColorsA[SignIndex]);
                         Canvas.SetLeft(aa, px); Canvas.SetTop(aa, py);
                         ChartCanvas.Children.Add(aa);
                    }
                }
                else if (ChartCode < 70 || ChartCode == 81 || ChartCode == 82)
                {
                    ColumnOffset = 0;
                    // For ChartCode 62, the HouseOrder entries equal to ActiveMonth are first
                    // added to the body count. Each of them then places AspectLabels[ColumnIndex2
                    // - 1], coloured by currentSign. ItemCount keeps a running total over all
                    // rows.
                    if (ChartCode == 62)
                    {
                        for (ColumnIndex2 = 1; ColumnIndex2 <= 12; ColumnIndex2++)
                        {
                            if (ActiveMonth == HouseOrder[ColumnIndex2])
                                MatchCount += 1;
                        }
                        for (ColumnIndex2 = 1; ColumnIndex2 <= 12; ColumnIndex2++)
                        {
                            if (ActiveMonth == HouseOrder[ColumnIndex2])
                            {
                                ItemCount += 1;
                                aspektee = AspectLabels[ColumnIndex2 - 1];
                                // The outer tables switch to B when MatchCount reaches 6, while
                                // the inner tables switch only when it passes 6. A count of
                                // exactly 6 therefore gives PositionsOuterB but PositionsInnerA.
                                if (ChartMode == 2)
                                {
                                    if (MatchCount < 6)
                                    {
                                        px = ToCanvasX(PositionsOuterA[ActiveMonth - 1, ColumnOffset]); py = ToCanvasY(PositionsOuterA[ActiveMonth - 1, ColumnOffset + 1]);
                                    }
                                    else
                                    {
                                        px = ToCanvasX(PositionsOuterB[ActiveMonth - 1, ColumnOffset]); py = ToCanvasY(PositionsOuterB[ActiveMonth - 1, ColumnOffset + 1]);
                                    }
                                }
                                if (ChartMode == 3)
                                {
                                    if (MatchCount <= 6)
                                    {
                                        px = ToCanvasX(PositionsInnerA[ActiveMonth - 1, ColumnOffset]); py = ToCanvasY(PositionsInnerA[ActiveMonth - 1, ColumnOffset + 1]);
                                    }
                                    else
                                    {
                                        px = ToCanvasX(PositionsInnerB[ActiveMonth - 1, ColumnOffset]); py = ToCanvasY(PositionsInnerB[ActiveMonth - 1, ColumnOffset + 1]);
                                    }
                                }

                                aa = new TextBlock();
                                aa.Uid = rowIndex.ToString();
                                aa.Text = aspektee;
                                aa.FontFamily = Metrics.ThemeFontFamily10;
                                aa.FontSize = iu2;
                                aa.TextAlignment = TextAlignment.Center;
                                aa.Foreground = new SolidColorBrush(Palette.ThemeColorsA[currentSign - 1]);
                                Canvas.SetLeft(aa, px); Canvas.SetTop(aa, py);
                                ChartCanvas.Children.Add(aa);
                                // ColumnOffset is not reset before the body loop, so the bodies of
                                // the same house follow the HouseOrder entries in later slots.
                                ColumnOffset += 2;
                            }
                        }
                    }

                    // Index 0 is included here, except for ChartCode 62, which skips it by
                    // stepping to 1. For codes 81 and 82, index 0 keeps its default label.
                    for (ColumnIndex = 0; ColumnIndex <= BodyCount; ColumnIndex++)
                    {
                        if (ChartCode == 62 && ColumnIndex == 0)
                            ColumnIndex++;

                        if (HouseSigns[ColumnIndex] == currentHouse)
                        {
                            if (ChartCode == 81 && ColumnIndex != 0)
                            {
                                Labels[ColumnIndex] = AltLabels[ColumnIndex - 1];
                            }
                            else if (ChartCode == 82 && ColumnIndex != 0)
                            {
                                Labels[ColumnIndex] = this.AlternateLabels[ColumnIndex];
                            }
                            aspektee = "";
                            if (ChartCode == 65)
                            {
                                SignIndex = GetAspectType(ColumnIndex);

                                if (SignIndex == 0)
                                {
                                    aspektee += "-";
                                }
                                else if (SignIndex == 2)
                                {
                                    aspektee += "+";
                                }
                            }
                            // The same thresholds as for the HouseOrder entries apply: below 6 for
                            // outer, at most 6 for inner. The row is currentHouse - 1.
                            if (ChartMode == 2)
                            {
                                if (MatchCount < 6)
                                {
                                    px = ToCanvasX(PositionsOuterA[currentHouse - 1, ColumnOffset]); py = ToCanvasY(PositionsOuterA[currentHouse - 1, ColumnOffset + 1]);
                                }
                                else
                                {
                                    px = ToCanvasX(PositionsOuterB[currentHouse - 1, ColumnOffset]); py = ToCanvasY(PositionsOuterB[currentHouse - 1, ColumnOffset + 1]);
                                }
                            }
                            if (ChartMode == 3)
                            {
                                if (MatchCount <= 6)
                                {
                                    px = ToCanvasX(PositionsInnerA[currentHouse - 1, ColumnOffset]); py = ToCanvasY(PositionsInnerA[currentHouse - 1, ColumnOffset + 1]);
                                }
                                else
                                {
                                    px = ToCanvasX(PositionsInnerB[currentHouse - 1, ColumnOffset]); py = ToCanvasY(PositionsInnerB[currentHouse - 1, ColumnOffset + 1]);
                                }
                            }
                            // ItemPositions is again keyed by body index.
                            ItemPositions[ColumnIndex, 0] = px;
                            ItemPositions[ColumnIndex, 1] = py;

                            aa = new TextBlock();
                            aa.Uid = rowIndex.ToString();
                            run = new Run(aspektee);
                            run.FontSize = FontSizeValue - 3;
                            run.BaselineAlignment = BaselineAlignment.Center;
                            run.FontFamily = Metrics.ThemeFontFamily21;
                            aa.Inlines.Add(run);
                            run = new Run(Labels[ColumnIndex]);
                            run.FontSize = iu2;
                            run.FontFamily = Metrics.ThemeFontFamily10;
                            aa.Inlines.Add(run);
                            if (ShowDignities == true)
                            {
                                run = new Run(RetroLabels[(int)GlobalFunction.ActiveSet.Retro[ColumnIndex]] + CombustLabels[(int)GlobalFunction.ActiveSet.Combust[ColumnIndex]]);
                                run.BaselineAlignment = BaselineAlignment.TextTop;
                                run.FontSize = iu2 * 0.5;
                                aa.Inlines.Add(run);

                                if (ColumnIndex < 10)
                                {
                                    if (HouseSigns[ColumnIndex] == planetMask1[ColumnIndex])
                                    {
                                        ee = "\\";
                                        run = new Run(ee);
                                        run.BaselineAlignment = BaselineAlignment.TextTop;
                                        run.FontSize = iu2 * 0.5;
                                        run.FontFamily = new FontFamily("LeoPalmSymbol");
                                        aa.Inlines.Add(run);
                                    }
                                    else if (HouseSigns[ColumnIndex] == planetMask2[ColumnIndex])
                                    {
                                        ee = "]";
                                        run = new Run(ee);
                                        run.BaselineAlignment = BaselineAlignment.TextTop;
                                        run.FontSize = iu2 * 0.5;
                                        run.FontFamily = new FontFamily("LeoPalmSymbol");
                                        aa.Inlines.Add(run);
                                    }
                                }
                            }
                            if (ShowDegrees == true)
                            {
                                degreeFormatter.FormatDegree(DegreeFormatter.Modulo(GlobalFunction.ActiveSet.PlanetDegree[ColumnIndex], 30), out ee);
                                run = new Run(ee);
                                run.BaselineAlignment = BaselineAlignment.Center;
                                // In these modes the degree text is drawn at half of
                                // FontSizeValue, against 0.7 in modes 1, 4 and 5.
                                run.FontSize = FontSizeValue * 0.5;
                                run.FontFamily = Metrics.ThemeFontFamily21;
                                aa.Inlines.Add(run);

                                run = new Run("o");
                                run.BaselineAlignment = BaselineAlignment.TextTop;
                                run.FontSize = FontSizeValue * 0.5;
                                run.FontFamily = Metrics.ThemeFontFamily21;
                                aa.Inlines.Add(run);
                            }
                            aa.TextAlignment = TextAlignment.Center;
                            aa.Foreground = new SolidColorBrush(Palette.ThemeColorsA[ColumnIndex]);
                            Canvas.SetLeft(aa, px);
                            Canvas.SetTop(aa, py);
                            this.ChartCanvas.Children.Add(aa);
                            // Each placed body takes the next two columns, so the fifth body in a
                            // house reads columns 8 and 9.
                            ColumnOffset += 2;
                        }
                    }
                }
                else
                {
                    // For ChartCode 70 and above, except 81 and 82, in modes 2 and 3, SignIndex
                    // wraps into 1 to 12. It equals HouseSigns[0] only on row 0, if HouseSigns[0]
                    // lies in that range. That row first gets DefaultLabels[0] in bold at slot 0,
                    // and its number moves to slot 1.
                    ColumnOffset = 0;
                    SignIndex = HouseSigns[0] + rowIndex;
                    if (SignIndex > 12)
                        SignIndex -= 12;
                    if (SignIndex == HouseSigns[0])
                    {
                        ee = DefaultLabels[0];
                        if (ChartMode == 2)
                        {
                            if ((ChartCode >= 70 && ChartCode <= 78) || ChartCode == 81)
                            {
                                px = ToCanvasX(PositionsOuterA[SignIndex - 1, ColumnOffset]); py = ToCanvasY(PositionsOuterA[SignIndex - 1, ColumnOffset + 1]);
                            }
                            else
                            {
                                px = ToCanvasX(PositionsOuterA[SignIndex - 1, ColumnOffset]); py = ToCanvasY(PositionsOuterA[SignIndex - 1, ColumnOffset + 1]);
                            }
                        }
                        if (ChartMode == 3)
                        {
                            if ((ChartCode >= 70 && ChartCode <= 78) || ChartCode == 81)
                            {
                                px = ToCanvasX(PositionsInnerA[SignIndex - 1, ColumnOffset]); py = ToCanvasY(PositionsInnerA[SignIndex - 1, ColumnOffset + 1]);
                            }
                            else
                            {
                                px = ToCanvasX(PositionsInnerA[SignIndex - 1, ColumnOffset]); py = ToCanvasY(PositionsInnerA[SignIndex - 1, ColumnOffset + 1]);
                            }
                        }

                        aa = new TextBlock();
                        aa.Uid = rowIndex.ToString();
                        aa.Text = ee;
                        aa.FontFamily = Metrics.ThemeFontFamily10;
                        aa.FontSize = iu2;
                        aa.FontWeight = FontWeights.Bold;
                        aa.TextAlignment = TextAlignment.Center;

                        aa.Foreground = new SolidColorBrush(Palette.ThemeColorsA[0]);
                        Canvas.SetLeft(aa, px); Canvas.SetTop(aa, py);
                        ChartCanvas.Children.Add(aa);

                        ColumnOffset += 2;
                    }

                    // Every row then shows the HouseSigns value at SignIndex in bold. Its position
                    // comes from row SignIndex - 1 of the outer or inner A table, and its colour
                    // from ThemeColorsA[SignIndex].
                    ee = HouseSigns[SignIndex].ToString();

                    if (ChartMode == 2)
                    {
                        px = ToCanvasX(PositionsOuterA[SignIndex - 1, ColumnOffset]); py = ToCanvasY(PositionsOuterA[SignIndex - 1, ColumnOffset + 1]);
                    }
                    if (ChartMode == 3)
                    {
                        px = ToCanvasX(PositionsInnerA[SignIndex - 1, ColumnOffset]); py = ToCanvasY(PositionsInnerA[SignIndex - 1, ColumnOffset + 1]);
                    }

                    aa = new TextBlock();
                    aa.Uid = rowIndex.ToString();
                    aa.Text = ee;
                    aa.FontWeight = FontWeights.Bold;
                        aa.FontFamily = Metrics.ThemeFontFamily10;
                    aa.FontSize = iu2;
                    aa.TextAlignment = TextAlignment.Center;
                    aa.Foreground = new SolidColorBrush(Palette.ThemeColorsA[SignIndex]);
                    Canvas.SetLeft(aa, px); Canvas.SetTop(aa, py);
                    ChartCanvas.Children.Add(aa);


                    ColumnOffset += 2;
                }
                // Wraps 12 back to 1. For example, currentHouse 12 becomes 13 and then 1, so the
                // next row counts bodies against house 1.
                currentHouse += 1; if (currentHouse > 12) currentHouse -= 12;
                ActiveMonth += 1; if (ActiveMonth > 12) ActiveMonth -= 12;

                // For ChartCode 62, row r takes its sign from HouseOrder[r + 1], and row 0 already
                // used HouseOrder[1]. Past the end of HouseOrder, currentSign becomes 0. Every
                // other code keeps currentSign equal to currentHouse.
                if (ChartCode == 62)
                {
                    if (rowIndex + 2 < HouseOrder.Length)
                        currentSign = HouseOrder[rowIndex + 2];
                    else
                        currentSign = 0;
                }
                else
                    currentSign = currentHouse;


                rowIndex++;

            }

        }
    }
}
