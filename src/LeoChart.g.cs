namespace SolvoTix {
    
    
    public sealed partial class LeoChart {
        
        /// <summary>
        /// Draw Chart
        /// </summary>
        internal void DrawChart() {
            ushort[] exaltedSigns = new ushort[] {
                    0,
                    1,
                    2,
                    10,
                    6,
                    4,
                    12,
                    7,
                    3,
                    9};
            ushort[] debilitatedSigns = new ushort[] {
                    0,
                    7,
                    8,
                    4,
                    12,
                    10,
                    6,
                    1,
                    9,
                    3};
            byte savedCode = ChartCode;
            if ((ChartCode == 62)) {
                if ((ChartSelector == 2)) {
                    ChartCode = 0;
                    DispatchShow();
                }
            }
            ChartCode = savedCode;
            Initialize();
            string label;
            int x = 0;
            int y = 0;
            int rowIndex;
            ItemPositions = new int[13,2];
            LabelPositions = new int[12,2];
            ClipX = 0f;
            ClipY = 0f;
            BaseWidth = 250f;
            BaseHeight = 250f;
            string text;
            global::System.Windows.Controls.TextBlock block;
            global::System.Windows.Documents.Run run;
            System.Data.DataTable styleTable = new System.Data.DataTable();
            string query = ("select * from chartstyle where ChartStyleName like \'" 
                        + ((ChartStyleName2 ?? "").Replace("\'", "\'\'") + "\'"));
            styleTable = LeoCalc.DBModule.GetDataTable(query, "LeoMaster", true);
            if ((ChartSelector == 1)) {
                MarginLeft = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["N"].ToString().Split(new char[] {
                                        ','})[0]));
                MarginTop = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["N"].ToString().Split(new char[] {
                                        ','})[1]));
                MarginRight = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["N"].ToString().Split(new char[] {
                                        ','})[2]));
                MarginBottom = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["N"].ToString().Split(new char[] {
                                        ','})[3]));
            }
            else {
                if ((ChartSelector == 2)) {
                    MarginLeft = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["S"].ToString().Split(new char[] {
                                            ','})[0]));
                    MarginTop = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["S"].ToString().Split(new char[] {
                                            ','})[1]));
                    MarginRight = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["S"].ToString().Split(new char[] {
                                            ','})[2]));
                    MarginBottom = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["S"].ToString().Split(new char[] {
                                            ','})[3]));
                }
                else {
                    if ((ChartSelector == 3)) {
                        MarginLeft = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["B"].ToString().Split(new char[] {
                                                ','})[0]));
                        MarginTop = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["B"].ToString().Split(new char[] {
                                                ','})[1]));
                        MarginRight = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["B"].ToString().Split(new char[] {
                                                ','})[2]));
                        MarginBottom = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["B"].ToString().Split(new char[] {
                                                ','})[3]));
                    }
                    else {
                        if ((ChartSelector == 4)) {
                            MarginLeft = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["O"].ToString().Split(new char[] {
                                                    ','})[0]));
                            MarginTop = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["O"].ToString().Split(new char[] {
                                                    ','})[1]));
                            MarginRight = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["O"].ToString().Split(new char[] {
                                                    ','})[2]));
                            MarginBottom = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["O"].ToString().Split(new char[] {
                                                    ','})[3]));
                        }
                        else {
                            if ((ChartSelector == 5)) {
                                MarginLeft = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["W"].ToString().Split(new char[] {
                                                        ','})[0]));
                                MarginTop = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["W"].ToString().Split(new char[] {
                                                        ','})[1]));
                                MarginRight = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["W"].ToString().Split(new char[] {
                                                        ','})[2]));
                                MarginBottom = global::System.Convert.ToSingle(global::System.Convert.ToInt32(styleTable.Rows[0]["W"].ToString().Split(new char[] {
                                                        ','})[3]));
                            }
                        }
                    }
                }
            }
            RatioX = (MarginRight / BaseWidth);
            RatioY = (MarginBottom / BaseHeight);
            if ((LeoCalc.GlobalFunction.gPackageType == 3)) {
                BodyCount = 10;
            }
            else {
                if (((ChartCode == 81) 
                            || LeoCalc.GlobalFunction.OptUNP)) {
                    BodyCount = 12;
                }
                else {
                    if ((ChartCode == 82)) {
                        BodyCount = 10;
                    }
                    else {
                        BodyCount = 9;
                    }
                }
            }
            rowIndex = 0;
            for (; (rowIndex < 13); rowIndex = (rowIndex + 1)) {
                Labels[rowIndex] = DefaultLabels[rowIndex];
            }
            if ((LeoCalc.GlobalFunction.gPackageType == 3)) {
                AstroMonthName = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroMunthaNm"), ref Resources)[0];
                Labels[10] = AstroMonthName;
            }
            else {
                Labels[10] = DefaultLabels[10];
            }
            ChartMode = ChartSelector;
            double scale = widthScale;
            if ((heightScale < widthScale)) {
                scale = heightScale;
            }
            scale = ((scale + 1) 
                        / 2);
            double planetFontSize = (Metrics.ThemeFontSize10 + Padding);
            FontSizeValue = ((int)(Metrics.ThemeFontSize10));
            if (((LayoutVariant != 0) 
                        && (LayoutVariant != 11))) {
                FontSizeValue = ((int)((Metrics.ThemeFontSize10 - 3)));
            }
            FontSizeValue = (FontSizeValue + Padding);
            double legendFontSize = (Metrics.ThemeFontSize07 + Padding);
            FontSizeValue = ((int)((FontSizeValue * scale)));
            planetFontSize = ((int)((planetFontSize * scale)));
            legendFontSize = ((int)((legendFontSize * scale)));
            if (((HideBorder != true) 
                        && ((LeoCalc.GlobalFunction.gPackageType != 13) 
                        && (ChartMode == 2)))) {
                if ((((((ChartCode == 0) 
                                || (ChartCode == 61)) 
                                || (ChartCode == 62)) 
                                || (ChartCode == 65)) 
                                || (ChartCode == 99))) {
                    ColumnIndex = global::System.Convert.ToInt32((((MarginRight / 4f) 
                                    + (MarginLeft + (10 * widthScale)))));
                    ColumnOffset = global::System.Convert.ToInt32((((MarginBottom / 4f) 
                                    + (MarginTop + (10 * heightScale)))));
                    rowIndex = 0;
                    for (; (rowIndex < 10); rowIndex = (rowIndex + 1)) {
                        CurrentLabel = PlanetSymbols[rowIndex];
                        block = new global::System.Windows.Controls.TextBlock();
                        run = new global::System.Windows.Documents.Run();
                        run.FontFamily = Metrics.ThemeFontFamily11;
                        run.Text = Labels[rowIndex];
                        run.FontSize = legendFontSize;
                        run.Foreground = new global::System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[rowIndex]);
                        block.Inlines.Add(run);
                        run = new global::System.Windows.Documents.Run();
                        run.FontFamily = Metrics.ThemeFontFamily21;
                        run.Text = (" " 
                                    + PlanetSymbols[rowIndex]);
                        if ((LayoutVariant != 0)) {
                            run.FontSize = (legendFontSize - (3 * scale));
                        }
                        else {
                            run.FontSize = legendFontSize;
                        }
                        run.Foreground = new global::System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[rowIndex]);
                        block.Inlines.Add(run);
                        block.Uid = rowIndex.ToString();
                        block.TextAlignment = global::System.Windows.TextAlignment.Center;
                        global::System.Windows.Controls.Canvas.SetLeft(block, ColumnIndex);
                        global::System.Windows.Controls.Canvas.SetTop(block, ColumnOffset);
                        ChartCanvas.Children.Add(block);
                        ColumnOffset = (ColumnOffset + global::System.Convert.ToInt32((20 * heightScale)));
                        if ((rowIndex == 4)) {
                            ColumnIndex = global::System.Convert.ToInt32(((((MarginRight / 4f) 
                                                * 2f) 
                                            + (MarginLeft + (10 * widthScale)))));
                            ColumnOffset = global::System.Convert.ToInt32((((MarginBottom / 4f) 
                                            + (MarginTop + (10 * heightScale)))));
                        }
                    }
                }
            }
            if ((ChartCode == 62)) {
                currentSign = HouseOrder[1];
            }
            else {
                currentSign = HouseSigns[0];
            }
            currentHouse = currentSign;
            ColumnOffset = 0;
            ItemCount = 0;
            ActiveMonth = HouseOrder[1];
            rowIndex = 0;
            for (; (rowIndex < 12); rowIndex = (rowIndex + 1)) {
                MatchCount = 0;
                if ((rowIndex == 0)) {
                    if ((((ChartMode == 1) 
                                || (ChartMode == 4)) 
                                || (ChartMode == 5))) {
                        MatchCount = 1;
                    }
                }
                if (((ChartCode < 70) 
                            || ((ChartCode == 81) 
                            || (ChartCode == 82)))) {
                    if ((ChartCode == 62)) {
                        ColumnIndex = 1;
                        for (; (ColumnIndex <= 12); ColumnIndex = (ColumnIndex + 1)) {
                            if ((HouseSigns[ColumnIndex] == currentHouse)) {
                                MatchCount = (MatchCount + 1);
                            }
                        }
                    }
                    else {
                        if (((ChartMode == 2) 
                                    || (ChartMode == 3))) {
                            for (ColumnIndex = 0; (ColumnIndex <= 12); ColumnIndex = (ColumnIndex + 1)) {
                                if ((HouseSigns[ColumnIndex] == currentHouse)) {
                                    MatchCount = (MatchCount + 1);
                                }
                            }
                        }
                        else {
                            for (ColumnIndex = 1; (ColumnIndex <= 12); ColumnIndex = (ColumnIndex + 1)) {
                                if ((HouseSigns[ColumnIndex] == currentSign)) {
                                    MatchCount = (MatchCount + 1);
                                }
                            }
                        }
                    }
                }
                else {
                    MatchCount = 2;
                }
                ColumnIndex = 0;
                if (((ChartMode == 1) 
                            || ((ChartMode == 4) 
                            || (ChartMode == 5)))) {
                    MatchCount = (MatchCount + 1);
                    if ((ChartMode == 1)) {
                        if ((MatchCount <= 3)) {
                            x = ToCanvasX(PositionsSmall[rowIndex, ColumnIndex]);
                            y = ToCanvasY(PositionsSmall[rowIndex, (ColumnIndex + 1)]);
                        }
                        else {
                            if ((MatchCount <= 5)) {
                                x = ToCanvasX(PositionsMedium[rowIndex, ColumnIndex]);
                                y = ToCanvasY(PositionsMedium[rowIndex, (ColumnIndex + 1)]);
                            }
                            else {
                                if ((MatchCount <= 7)) {
                                    x = ToCanvasX(PositionsLarge[rowIndex, ColumnIndex]);
                                    y = ToCanvasY(PositionsLarge[rowIndex, (ColumnIndex + 1)]);
                                }
                                else {
                                    x = ToCanvasX(PositionsXLarge[rowIndex, ColumnIndex]);
                                    y = ToCanvasY(PositionsXLarge[rowIndex, (ColumnIndex + 1)]);
                                }
                            }
                        }
                    }
                    if ((ChartMode == 4)) {
                        if ((MatchCount <= 6)) {
                            x = ToCanvasX(RingPositionsA[rowIndex, ColumnIndex]);
                            y = ToCanvasY(RingPositionsA[rowIndex, (ColumnIndex + 1)]);
                        }
                        else {
                            x = ToCanvasX(RingPositionsB[rowIndex, ColumnIndex]);
                            y = ToCanvasY(RingPositionsB[rowIndex, (ColumnIndex + 1)]);
                        }
                    }
                    if ((ChartMode == 5)) {
                        if ((MatchCount <= 6)) {
                            x = ToCanvasX(ScreenPositionsA[rowIndex, ColumnIndex]);
                            y = ToCanvasY(ScreenPositionsA[rowIndex, (ColumnIndex + 1)]);
                        }
                        else {
                            x = ToCanvasX(ScreenPositionsB[rowIndex, ColumnIndex]);
                            y = ToCanvasY(ScreenPositionsB[rowIndex, (ColumnIndex + 1)]);
                        }
                    }
                    text = SignNames[(currentSign - 1)];
                    LabelPositions[rowIndex, 0] = x;
                    LabelPositions[rowIndex, 1] = y;
                    block = new global::System.Windows.Controls.TextBlock();
                    block.Uid = ("tx" 
                                + rowIndex.ToString());
                    block.Text = SignNames[(currentSign - 1)];
                    block.TextAlignment = global::System.Windows.TextAlignment.Center;
                    block.Foreground = new global::System.Windows.Media.SolidColorBrush(Palette.ThemeColorsB[(currentSign - 1)]);
                    block.FontFamily = Metrics.ThemeFontFamily21;
                    block.FontSize = FontSizeValue;
                    global::System.Windows.Controls.Canvas.SetLeft(block, x);
                    global::System.Windows.Controls.Canvas.SetTop(block, y);
                    ChartCanvas.Children.Add(block);
                    if ((((ChartCode < 70) 
                                || ((ChartCode == 81) 
                                || (ChartCode == 82))) 
                                || (ChartCode == 62))) {
                        ColumnOffset = 0;
                        for (ColumnIndex = 1; (ColumnIndex <= BodyCount); ColumnIndex = (ColumnIndex + 1)) {
                            if ((HouseSigns[ColumnIndex] == currentHouse)) {
                                ColumnOffset = (ColumnOffset + 2);
                                if ((ChartCode == 81)) {
                                    Labels[ColumnIndex] = AltLabels[(ColumnIndex - 1)];
                                }
                                else {
                                    if ((ChartCode == 82)) {
                                        Labels[ColumnIndex] = AlternateLabels[ColumnIndex];
                                    }
                                }
                                label = "";
                                if ((ChartCode == 65)) {
                                    SignIndex = GetAspectType(ColumnIndex);
                                    if ((SignIndex == 0)) {
                                        label = (label + AppSettings.ExpandResourceTemplate(Resources.GetString("Minus"), ref Resources)[0]);
                                    }
                                    else {
                                        if ((SignIndex == 2)) {
                                            label = (label + AppSettings.ExpandResourceTemplate(Resources.GetString("Plus"), ref Resources)[0]);
                                        }
                                    }
                                }
                                label = (label + Labels[ColumnIndex]);
                                if ((ChartMode == 1)) {
                                    if ((MatchCount <= 3)) {
                                        x = ToCanvasX(PositionsSmall[rowIndex, ColumnOffset]);
                                        y = ToCanvasY(PositionsSmall[rowIndex, (ColumnOffset + 1)]);
                                    }
                                    else {
                                        if ((MatchCount <= 5)) {
                                            x = ToCanvasX(PositionsMedium[rowIndex, ColumnOffset]);
                                            y = ToCanvasY(PositionsMedium[rowIndex, (ColumnOffset + 1)]);
                                        }
                                        else {
                                            if ((MatchCount <= 7)) {
                                                x = ToCanvasX(PositionsLarge[rowIndex, ColumnOffset]);
                                                y = ToCanvasY(PositionsLarge[rowIndex, (ColumnOffset + 1)]);
                                            }
                                            else {
                                                if ((ColumnOffset < 18)) {
                                                    x = ToCanvasX(PositionsXLarge[rowIndex, ColumnOffset]);
                                                    y = ToCanvasY(PositionsXLarge[rowIndex, (ColumnOffset + 1)]);
                                                }
                                            }
                                        }
                                    }
                                }
                                if ((ChartMode == 4)) {
                                    if ((MatchCount <= 6)) {
                                        x = ToCanvasX(RingPositionsA[rowIndex, ColumnOffset]);
                                        y = ToCanvasY(RingPositionsA[rowIndex, (ColumnOffset + 1)]);
                                    }
                                    else {
                                        x = ToCanvasX(RingPositionsB[rowIndex, ColumnOffset]);
                                        y = ToCanvasY(RingPositionsB[rowIndex, (ColumnOffset + 1)]);
                                    }
                                }
                                if ((ChartMode == 5)) {
                                    if ((MatchCount <= 6)) {
                                        x = ToCanvasX(ScreenPositionsA[rowIndex, ColumnOffset]);
                                        y = ToCanvasY(ScreenPositionsA[rowIndex, (ColumnOffset + 1)]);
                                    }
                                    else {
                                        x = ToCanvasX(ScreenPositionsB[rowIndex, ColumnOffset]);
                                        y = ToCanvasY(ScreenPositionsB[rowIndex, (ColumnOffset + 1)]);
                                    }
                                }
                                text = label;
                                ItemPositions[ColumnIndex, 0] = x;
                                ItemPositions[ColumnIndex, 1] = y;
                                block = new global::System.Windows.Controls.TextBlock();
                                block.Uid = rowIndex.ToString();
                                if (((ShowDegrees != true) 
                                            && (ShowDignities != true))) {
                                    block.Text = label;
                                }
                                else {
                                    if ((ShowDignities == true)) {
                                        run = new global::System.Windows.Documents.Run((RetroLabels[LeoCalc.GlobalFunction.ActiveSet.Retro[ColumnIndex]] + CombustLabels[LeoCalc.GlobalFunction.ActiveSet.Combust[ColumnIndex]]));
                                        run.BaselineAlignment = global::System.Windows.BaselineAlignment.TextTop;
                                        run.FontSize = (planetFontSize * 0.5);
                                        block.Inlines.Add(run);
                                        if ((ColumnIndex < 10)) {
                                            if ((HouseSigns[ColumnIndex] == exaltedSigns[ColumnIndex])) {
                                                text = "\\";
                                                run = new global::System.Windows.Documents.Run(text);
                                                run.BaselineAlignment = global::System.Windows.BaselineAlignment.TextTop;
                                                run.FontSize = (planetFontSize * 0.5);
                                                run.FontFamily = new global::System.Windows.Media.FontFamily("LeoPalmSymbol");
                                                block.Inlines.Add(run);
                                            }
                                            else {
                                                if ((HouseSigns[ColumnIndex] == debilitatedSigns[ColumnIndex])) {
                                                    text = "]";
                                                    run = new global::System.Windows.Documents.Run(text);
                                                    run.BaselineAlignment = global::System.Windows.BaselineAlignment.TextTop;
                                                    run.FontSize = (planetFontSize * 0.5);
                                                    run.FontFamily = new global::System.Windows.Media.FontFamily("LeoPalmSymbol");
                                                    block.Inlines.Add(run);
                                                }
                                            }
                                        }
                                    }
                                    run = new global::System.Windows.Documents.Run(label);
                                    block.Inlines.Add(run);
                                    if ((ShowDegrees == true)) {
                                        degreeFormatter.FormatDegree(DegreeFormatter.Modulo(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[ColumnIndex], 30), out text);
                                        run = new global::System.Windows.Documents.Run(text);
                                        run.BaselineAlignment = global::System.Windows.BaselineAlignment.Center;
                                        run.FontSize = (FontSizeValue * 0.5);
                                        run.FontFamily = Metrics.ThemeFontFamily21;
                                        block.Inlines.Add(run);
                                        run = new global::System.Windows.Documents.Run("o");
                                        run.BaselineAlignment = global::System.Windows.BaselineAlignment.TextTop;
                                        run.FontSize = (FontSizeValue * 0.5);
                                        run.FontFamily = Metrics.ThemeFontFamily21;
                                        block.Inlines.Add(run);
                                    }
                                }
                                block.Uid = rowIndex.ToString();
                                block.FontFamily = Metrics.ThemeFontFamily10;
                                block.FontSize = planetFontSize;
                                block.TextAlignment = global::System.Windows.TextAlignment.Center;
                                block.Foreground = new global::System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[ColumnIndex]);
                                global::System.Windows.Controls.Canvas.SetLeft(block, x);
                                global::System.Windows.Controls.Canvas.SetTop(block, y);
                                ChartCanvas.Children.Add(block);
                            }
                        }
                    }
                    else {
                        ColumnOffset = 2;
                        SignIndex = (HouseSigns[0] + rowIndex);
                        if ((SignIndex > 12)) {
                            SignIndex = (SignIndex - 12);
                        }
                        label = HouseSigns[SignIndex].ToString();
                        if ((ChartMode == 1)) {
                            x = ToCanvasX(PositionsSmall[rowIndex, ColumnOffset]);
                            y = ToCanvasY(PositionsSmall[rowIndex, (ColumnOffset + 1)]);
                        }
                        if ((ChartMode == 4)) {
                            x = ToCanvasX(RingPositionsA[rowIndex, ColumnOffset]);
                            y = ToCanvasY(RingPositionsA[rowIndex, (ColumnOffset + 1)]);
                        }
                        if ((ChartMode == 5)) {
                            x = ToCanvasX(ScreenPositionsA[rowIndex, ColumnOffset]);
                            y = ToCanvasY(ScreenPositionsA[rowIndex, (ColumnOffset + 1)]);
                        }
                        block = new global::System.Windows.Controls.TextBlock();
                        block.Uid = rowIndex.ToString();
                        block.Text = label;
                        block.Uid = rowIndex.ToString();
                        block.FontFamily = Metrics.ThemeFontFamily21;
                        block.FontSize = FontSizeValue;
                        block.FontWeight = global::System.Windows.FontWeights.Bold;
                        block.TextAlignment = global::System.Windows.TextAlignment.Center;
                        block.Foreground = new global::System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[SignIndex]);
                        global::System.Windows.Controls.Canvas.SetLeft(block, x);
                        global::System.Windows.Controls.Canvas.SetTop(block, y);
                        ChartCanvas.Children.Add(block);
                    }
                }
                else {
                    if ((((ChartCode < 70) 
                                || ((ChartCode == 81) 
                                || (ChartCode == 82))) 
                                || (ChartCode == 62))) {
                        ColumnOffset = 0;
                        if ((ChartCode == 62)) {
                            ColumnIndex2 = 1;
                            for (; (ColumnIndex2 <= 12); ColumnIndex2 = (ColumnIndex2 + 1)) {
                                if ((ActiveMonth == HouseOrder[ColumnIndex2])) {
                                    MatchCount = (MatchCount + 1);
                                }
                            }
                            for (ColumnIndex2 = 1; (ColumnIndex2 <= 12); ColumnIndex2 = (ColumnIndex2 + 1)) {
                                if ((ActiveMonth == HouseOrder[ColumnIndex2])) {
                                    ItemCount = (ItemCount + 1);
                                    if ((((ChartStyle == 0) 
                                                || ((ChartStyle == 5) 
                                                || (ChartStyle == 6))) 
                                                && (((ChartSelector == 1) 
                                                || (ChartSelector == 2)) 
                                                || (ChartSelector == 3)))) {
                                        label = AspectLabels[(ItemCount - 1)];
                                    }
                                    else {
                                        label = AspectLabels[(ItemCount - 1)];
                                    }
                                    if ((ChartMode == 2)) {
                                        if ((MatchCount < 6)) {
                                            x = ToCanvasX(PositionsOuterA[(ActiveMonth - 1), ColumnOffset]);
                                            y = ToCanvasY(PositionsOuterA[(ActiveMonth - 1), (ColumnOffset + 1)]);
                                        }
                                        else {
                                            x = ToCanvasX(PositionsOuterB[(ActiveMonth - 1), ColumnOffset]);
                                            y = ToCanvasY(PositionsOuterB[(ActiveMonth - 1), (ColumnOffset + 1)]);
                                        }
                                    }
                                    if ((ChartMode == 3)) {
                                        if ((MatchCount <= 6)) {
                                            x = ToCanvasX(PositionsInnerA[(ActiveMonth - 1), ColumnOffset]);
                                            y = ToCanvasY(PositionsInnerA[(ActiveMonth - 1), (ColumnOffset + 1)]);
                                        }
                                        else {
                                            x = ToCanvasX(PositionsInnerB[(ActiveMonth - 1), ColumnOffset]);
                                            y = ToCanvasY(PositionsInnerB[(ActiveMonth - 1), (ColumnOffset + 1)]);
                                        }
                                    }
                                    text = label;
                                    block = new global::System.Windows.Controls.TextBlock();
                                    block.Uid = rowIndex.ToString();
                                    block.Text = label;
                                    block.FontFamily = Metrics.ThemeFontFamily10;
                                    block.FontSize = planetFontSize;
                                    block.TextAlignment = global::System.Windows.TextAlignment.Center;
                                    block.Foreground = new global::System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[(currentSign - 1)]);
                                    global::System.Windows.Controls.Canvas.SetLeft(block, x);
                                    global::System.Windows.Controls.Canvas.SetTop(block, y);
                                    ChartCanvas.Children.Add(block);
                                    ColumnOffset = (ColumnOffset + 2);
                                }
                            }
                        }
                        ColumnIndex = 0;
                        for (; (ColumnIndex <= BodyCount); ColumnIndex = (ColumnIndex + 1)) {
                            if (((ChartCode == 62) 
                                        && (ColumnIndex == 0))) {
                                ColumnIndex = (ColumnIndex + 1);
                            }
                            if ((HouseSigns[ColumnIndex] == currentHouse)) {
                                if (((ChartCode == 81) 
                                            && (ColumnIndex != 0))) {
                                    Labels[ColumnIndex] = AltLabels[(ColumnIndex - 1)];
                                }
                                else {
                                    if (((ChartCode == 82) 
                                                && (ColumnIndex != 0))) {
                                        Labels[ColumnIndex] = AlternateLabels[ColumnIndex];
                                    }
                                }
                                label = "";
                                if ((ChartCode == 65)) {
                                    SignIndex = GetAspectType(ColumnIndex);
                                    if ((SignIndex == 0)) {
                                        label = (label + AppSettings.ExpandResourceTemplate(Resources.GetString("Minus"), ref Resources)[0]);
                                    }
                                    else {
                                        if ((SignIndex == 2)) {
                                            label = (label + AppSettings.ExpandResourceTemplate(Resources.GetString("Plus"), ref Resources)[0]);
                                        }
                                    }
                                }
                                label = (label + Labels[ColumnIndex]);
                                if ((ChartMode == 2)) {
                                    if ((MatchCount < 6)) {
                                        x = ToCanvasX(PositionsOuterA[(currentHouse - 1), ColumnOffset]);
                                        y = ToCanvasY(PositionsOuterA[(currentHouse - 1), (ColumnOffset + 1)]);
                                    }
                                    else {
                                        x = ToCanvasX(PositionsOuterB[(currentHouse - 1), ColumnOffset]);
                                        y = ToCanvasY(PositionsOuterB[(currentHouse - 1), (ColumnOffset + 1)]);
                                    }
                                }
                                if ((ChartMode == 3)) {
                                    if ((MatchCount <= 6)) {
                                        x = ToCanvasX(PositionsInnerA[(currentHouse - 1), ColumnOffset]);
                                        y = ToCanvasY(PositionsInnerA[(currentHouse - 1), (ColumnOffset + 1)]);
                                    }
                                    else {
                                        x = ToCanvasX(PositionsInnerB[(currentHouse - 1), ColumnOffset]);
                                        y = ToCanvasY(PositionsInnerB[(currentHouse - 1), (ColumnOffset + 1)]);
                                    }
                                }
                                text = label;
                                ItemPositions[ColumnIndex, 0] = x;
                                ItemPositions[ColumnIndex, 1] = y;
                                block = new global::System.Windows.Controls.TextBlock();
                                block.Uid = rowIndex.ToString();
                                if (((ShowDegrees != true) 
                                            && (ShowDignities != true))) {
                                    block.Text = label;
                                }
                                else {
                                    if ((ShowDignities == true)) {
                                        run = new global::System.Windows.Documents.Run((RetroLabels[LeoCalc.GlobalFunction.ActiveSet.Retro[ColumnIndex]] + CombustLabels[LeoCalc.GlobalFunction.ActiveSet.Combust[ColumnIndex]]));
                                        run.BaselineAlignment = global::System.Windows.BaselineAlignment.TextTop;
                                        run.FontSize = (planetFontSize * 0.5);
                                        block.Inlines.Add(run);
                                        if ((ColumnIndex < 10)) {
                                            if ((HouseSigns[ColumnIndex] == exaltedSigns[ColumnIndex])) {
                                                text = "\\";
                                                run = new global::System.Windows.Documents.Run(text);
                                                run.BaselineAlignment = global::System.Windows.BaselineAlignment.TextTop;
                                                run.FontSize = (planetFontSize * 0.5);
                                                run.FontFamily = new global::System.Windows.Media.FontFamily("LeoPalmSymbol");
                                                block.Inlines.Add(run);
                                            }
                                            else {
                                                if ((HouseSigns[ColumnIndex] == debilitatedSigns[ColumnIndex])) {
                                                    text = "]";
                                                    run = new global::System.Windows.Documents.Run(text);
                                                    run.BaselineAlignment = global::System.Windows.BaselineAlignment.TextTop;
                                                    run.FontSize = (planetFontSize * 0.5);
                                                    run.FontFamily = new global::System.Windows.Media.FontFamily("LeoPalmSymbol");
                                                    block.Inlines.Add(run);
                                                }
                                            }
                                        }
                                    }
                                    run = new global::System.Windows.Documents.Run(label);
                                    block.Inlines.Add(run);
                                    if ((ShowDegrees == true)) {
                                        degreeFormatter.FormatDegree(DegreeFormatter.Modulo(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[ColumnIndex], 30), out text);
                                        run = new global::System.Windows.Documents.Run(text);
                                        run.BaselineAlignment = global::System.Windows.BaselineAlignment.Center;
                                        run.FontSize = (FontSizeValue * 0.5);
                                        run.FontFamily = Metrics.ThemeFontFamily21;
                                        block.Inlines.Add(run);
                                        run = new global::System.Windows.Documents.Run("o");
                                        run.BaselineAlignment = global::System.Windows.BaselineAlignment.TextTop;
                                        run.FontSize = (FontSizeValue * 0.5);
                                        run.FontFamily = Metrics.ThemeFontFamily21;
                                        block.Inlines.Add(run);
                                    }
                                }
                                block.FontFamily = Metrics.ThemeFontFamily10;
                                block.FontSize = planetFontSize;
                                block.TextAlignment = global::System.Windows.TextAlignment.Center;
                                block.Foreground = new global::System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[ColumnIndex]);
                                global::System.Windows.Controls.Canvas.SetLeft(block, x);
                                global::System.Windows.Controls.Canvas.SetTop(block, y);
                                ChartCanvas.Children.Add(block);
                                ColumnOffset = (ColumnOffset + 2);
                            }
                        }
                    }
                    else {
                        ColumnOffset = 0;
                        SignIndex = (HouseSigns[0] + rowIndex);
                        if ((SignIndex > 12)) {
                            SignIndex = (SignIndex - 12);
                        }
                        if ((SignIndex == HouseSigns[0])) {
                            label = DefaultLabels[0];
                            if ((ChartMode == 2)) {
                                if ((((ChartCode >= 70) 
                                            && (ChartCode <= 78)) 
                                            || (ChartCode == 81))) {
                                    x = ToCanvasX(PositionsOuterA[(SignIndex - 1), ColumnOffset]);
                                    y = ToCanvasY(PositionsOuterA[(SignIndex - 1), (ColumnOffset + 1)]);
                                }
                                else {
                                    x = ToCanvasX(PositionsOuterA[(SignIndex - 1), ColumnOffset]);
                                    y = ToCanvasY(PositionsOuterA[(SignIndex - 1), (ColumnOffset + 1)]);
                                }
                            }
                            if ((ChartMode == 3)) {
                                if ((((ChartCode >= 70) 
                                            && (ChartCode <= 78)) 
                                            || (ChartCode == 81))) {
                                    x = ToCanvasX(PositionsInnerA[(SignIndex - 1), ColumnOffset]);
                                    y = ToCanvasY(PositionsInnerA[(SignIndex - 1), (ColumnOffset + 1)]);
                                }
                                else {
                                    x = ToCanvasX(PositionsInnerA[(SignIndex - 1), ColumnOffset]);
                                    y = ToCanvasY(PositionsInnerA[(SignIndex - 1), (ColumnOffset + 1)]);
                                }
                            }
                            global::System.Windows.Controls.TextBlock ascendantBlock = new global::System.Windows.Controls.TextBlock();
                            ascendantBlock.Uid = rowIndex.ToString();
                            ascendantBlock.Text = label;
                            ascendantBlock.FontFamily = Metrics.ThemeFontFamily10;
                            ascendantBlock.FontSize = planetFontSize;
                            ascendantBlock.FontWeight = global::System.Windows.FontWeights.Bold;
                            ascendantBlock.TextAlignment = global::System.Windows.TextAlignment.Center;
                            ascendantBlock.Foreground = new global::System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[0]);
                            global::System.Windows.Controls.Canvas.SetLeft(ascendantBlock, x);
                            global::System.Windows.Controls.Canvas.SetTop(ascendantBlock, y);
                            ChartCanvas.Children.Add(ascendantBlock);
                            ColumnOffset = (ColumnOffset + 2);
                        }
                        label = HouseSigns[SignIndex].ToString();
                        if ((ChartMode == 2)) {
                            x = ToCanvasX(PositionsOuterA[(SignIndex - 1), ColumnOffset]);
                            y = ToCanvasY(PositionsOuterA[(SignIndex - 1), (ColumnOffset + 1)]);
                        }
                        if ((ChartMode == 3)) {
                            x = ToCanvasX(PositionsInnerA[(SignIndex - 1), ColumnOffset]);
                            y = ToCanvasY(PositionsInnerA[(SignIndex - 1), (ColumnOffset + 1)]);
                        }
                        block = new global::System.Windows.Controls.TextBlock();
                        block.Uid = rowIndex.ToString();
                        block.Text = label;
                        block.FontWeight = global::System.Windows.FontWeights.Bold;
                        block.FontFamily = Metrics.ThemeFontFamily10;
                        block.FontSize = planetFontSize;
                        block.TextAlignment = global::System.Windows.TextAlignment.Center;
                        block.Foreground = new global::System.Windows.Media.SolidColorBrush(Palette.ThemeColorsA[SignIndex]);
                        global::System.Windows.Controls.Canvas.SetLeft(block, x);
                        global::System.Windows.Controls.Canvas.SetTop(block, y);
                        ChartCanvas.Children.Add(block);
                        ColumnOffset = (ColumnOffset + 2);
                    }
                }
                currentHouse = (currentHouse + 1);
                if ((currentHouse > 12)) {
                    currentHouse = (currentHouse - 12);
                }
                ActiveMonth = (ActiveMonth + 1);
                if ((ActiveMonth > 12)) {
                    ActiveMonth = (ActiveMonth - 12);
                }
                if ((ChartCode == 62)) {
                    if (((rowIndex + 2) 
                                < HouseOrder.Length)) {
                        currentSign = HouseOrder[(rowIndex + 2)];
                    }
                    else {
                        currentSign = 0;
                    }
                }
                else {
                    currentSign = currentHouse;
                }
            }
        }
        
        int GetAspectType(int planet) {
            int result = 0;
            int houseIndex;
            int signIndex;
            int ascendant = HouseSigns[0];
            houseIndex = ((int)((DegreeFormatter.Modulo((HouseSigns[planet] - ascendant), 12) 
                        + 1)));
            signIndex = ((int)((DegreeFormatter.Modulo((PlanetSigns[planet] - ascendant), 12) 
                        + 1)));
            if (((((signIndex - houseIndex) 
                        + 12) 
                        % 12) > 6)) {
                result = 0;
            }
            else {
                if (((((signIndex - houseIndex) 
                            + 12) 
                            % 12) == 0)) {
                    result = 1;
                }
                else {
                    result = 2;
                }
            }
            return result;
        }
        
        /// <summary>
        /// X-point calculation routine
        /// </summary>
        public int ToCanvasX(int value) {
            return global::System.Convert.ToInt32((((((value - ClipX) 
                            + MarginLeft) 
                            * RatioX) 
                            * widthScale)));
        }
        
        /// <summary>
        /// Y-Point 을 계산하는 루틴(Y 경사율까지 포함한)
        /// </summary>
        public int ToCanvasY(int value) {
            return global::System.Convert.ToInt32((((((value - ClipY) 
                            + MarginTop) 
                            * RatioY) 
                            * heightScale)));
        }
        
        /// <summary>
        /// get VarshpalDate, VarshpalDegree
        /// </summary>
        void DispatchShow() {
            if ((displayMode == 0)) {
                if ((ChartCode < 99)) {
                    LoadChartData();
                }
                else {
                    if ((ChartCode >= 100)) {
                        ShiftChart();
                    }
                    else {
                        if ((ChartCode == 99)) {
                            CopyActiveSet();
                        }
                    }
                }
            }
            else {
                if ((ChartCode >= 100)) {
                    ShiftChart();
                }
                else {
                    if ((ChartCode == 99)) {
                        CopyActiveSet();
                    }
                }
            }
        }
        
        /// <summary>
        /// Set style
        /// </summary>
        void Initialize() {
            if ((displayMode == 1)) {
                ApplyLanguage();
            }
            SignLabels = planetNames;
            DefaultLabels = planetNamesShort;
            AspectLabels = houseNumberLabels;
            AlternateLabels = upagrahaNames;
            PlanetSymbols = new string[13];
            for (int i = 0; (i 
                        <= (LeoCalc.GlobalFunction.ActiveSet.PlanetDegree.Length - 1)); i++) {
                degreeFormatter.FormatDegreeMinutes(DegreeFormatter.Modulo(LeoCalc.GlobalFunction.ActiveSet.PlanetDegree[i], 30), out PlanetSymbols[i]);
            }
            if ((HideBorder == true)) {
                Palette = AppSettings.WebTheme;
            }
            else {
                Palette = AppSettings.DisplayTheme;
            }
        }
        
        /// <summary>
        /// Clear the text of the chart labels
        /// </summary>
        void ClearChart() {
            string uid = null;
            for (int i = 0; (i 
                        <= (ChartCanvas.Children.Count - 1)); i++) {
                uid = ChartCanvas.Children[i].Uid.ToString();
                if ((uid != "")) {
                    global::System.Windows.Controls.TextBlock block = ((global::System.Windows.Controls.TextBlock)(ChartCanvas.Children[i]));
                    block.Text = "";
                }
            }
        }
        
        /// <summary>
        /// Load chart positions
        /// </summary>
        public void LoadChartData() {
            byte[] houseOrder = new byte[13];
            LeoCalc.LeoChart calc = new LeoCalc.LeoChart();
            calc.ShowChart(ChartCode, out HouseSigns, out PlanetSigns, out houseOrder, ref varshPhal);
            if ((ChartCode == 62)) {
                HouseOrder = houseOrder;
            }
            if ((packageType == 13)) {
                ChartCode = 0;
            }
        }
    }
}
