#pragma warning disable 1591

using System;

namespace SolvoTix {
    
    
    /// <summary>
    /// LeoPrint
    /// </summary>
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        private void BuildPrintPages(double left, double right, double top, double bottom, double pageWidth, double pageHeight) {
            double leftEdge = left, rightEdge = right, bottomEdge = bottom;
            if (!IsDisabled) {
                BaseOffset = Convert.ToInt32(0);
                ComputeScaledLayout(pageWidth,pageHeight);
                double pageLeft = ToPageX(leftEdge); double pageTop = ToPageY(top); double fontScale = ScaleFactor;
                if (ScaleFactor > MaxScale) { fontScale = MaxScale; }
                bodyFontSize = (int)((BaseBodyFontSize + Padding) * (fontScale));
                TitleFontSize = (int)((baseTitleSize + Padding) * (fontScale));
                ValueFontSize = (int)((valueBaseSize + Padding) * (fontScale));
                System.Windows.Controls.Grid table = new System.Windows.Controls.Grid();
                table.Width = Convert.ToDouble(pageWidth * widthScale);
                table.Height = Convert.ToDouble(pageHeight * heightScale);
                System.Windows.Controls.ColumnDefinition column = new System.Windows.Controls.ColumnDefinition(); column.Width = new System.Windows.GridLength(80 * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                column = new System.Windows.Controls.ColumnDefinition();
                column.Width = new System.Windows.GridLength(80 * ScaleFactor);
                table.ColumnDefinitions.Add(column);
                for (int i = 0; i < 50; i++) {
                    table.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                }
                System.Windows.Controls.TextBlock cell;
                int row = -1;
                row = Convert.ToInt32(row + 1);
                System.Windows.Controls.Grid pageGrid = new System.Windows.Controls.Grid(); pageGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                pageGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
                System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();
                pageGrid.Margin = new System.Windows.Thickness(pageLeft, pageTop, rightEdge, bottomEdge);
                pageGrid.Width = Convert.ToDouble(pageWidth * widthScale);
                pageGrid.Height = Convert.ToDouble(pageHeight * heightScale);
                pageGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                System.Windows.Controls.Grid.SetRow(viewbox, Convert.ToInt32(0));
                System.Windows.Controls.Grid.SetColumn(viewbox, Convert.ToInt32(0));
                viewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                viewbox.Stretch = System.Windows.Media.Stretch.Uniform;

                LeoCalc.GlobalFunction.ActiveSet = null;
                LeoCalc.GlobalFunction.ActiveSet = inputSet;
                DateMode = Convert.ToByte(1);
                DateTable = MuhurtaEngine.CallFillDates(DateMode);
                System.Data.DataTable subCategories = new System.Data.DataTable();
                LeoCalc.GlobalFunction.GetSubCategoryFromMuhurtha(LayoutMode,ref subCategories,Convert.ToByte(CategoryIndex));
                System.Data.DataRow[] matches = subCategories.Select("SubIndex=" + SubIndex);
                string text = matches[0]["SubCategory"].ToString();

                cell = new System.Windows.Controls.TextBlock();
                cell.FontSize = Convert.ToDouble(TitleFontSize);cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);cell.FontFamily = Fonts.ThemeFontFamily11;cell.FontWeight = System.Windows.FontWeights.Bold;System.Windows.Controls.Grid.SetRow(cell, Convert.ToInt32(row));System.Windows.Controls.Grid.SetColumn(cell, Convert.ToInt32(0));System.Windows.Controls.Grid.SetColumnSpan(cell,2);
                cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                cell.Text = text;
                table.Children.Add(cell);
                row = Convert.ToInt32(row + 1);
                this.columnHeaders = new string[] { AppSettings.ExpandResourceTemplate(Resources.GetString("Date"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("Day1"), ref Resources)[0] };

                for (byte headerIndex = 0; headerIndex < this.columnHeaders.Length; headerIndex++) {
                    cell = new System.Windows.Controls.TextBlock();
                    cell.FontSize = Convert.ToDouble(bodyFontSize);cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);cell.FontFamily = Fonts.ThemeFontFamily11;cell.FontWeight = System.Windows.FontWeights.Bold;System.Windows.Controls.Grid.SetRow(cell, Convert.ToInt32(row));System.Windows.Controls.Grid.SetColumn(cell, Convert.ToInt32(headerIndex));
                    cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                    cell.Text = this.columnHeaders[Convert.ToInt32(headerIndex)];
                    table.Children.Add(cell);
                }
                row = Convert.ToInt32(row + 1);
                text = "";
                bool rangeStarted = false;
                bool hasRangeEnd = false;
                string rangeStart = "";
                string rangeEnd = "";
                LeoCalc.DtType date = new LeoCalc.DtType();
                int month = 0, year = 0, rangeCount = 0;
                for (int dateIndex = 0; dateIndex < DateTable.Rows.Count; dateIndex++) {
                    if (row == 50) {
                        row = -1;
                        viewbox.Child = table;
                        pageGrid.Children.Add(viewbox);
                        fixedPage.Children.Add(pageGrid);
                        if (LimitPages) {
                            if (PageLimit != pageNumber) { pageNumber = Convert.ToInt32(pageNumber + 1); } else { return; }
                        } else {
                            pageCount = Convert.ToInt32(pageCount + 1);
                            AddCurrentPage(); pageNumber = Convert.ToInt32(pageNumber + 1);
                            PageLabels.Add(pageCount, PageTitle + "-[" + pageNumber + "]");
                        }
                        StartPage();
                        BaseOffset = Convert.ToInt32(0);
                        ComputeScaledLayout(pageWidth,pageHeight);
                        pageLeft = ToPageX(leftEdge); pageTop = ToPageY(top); fontScale = ScaleFactor;
                        if (ScaleFactor > MaxScale) { fontScale = MaxScale; }
                        bodyFontSize = (int)((BaseBodyFontSize + Padding) * (fontScale));
                        TitleFontSize = (int)((baseTitleSize + Padding) * (fontScale));
                        ValueFontSize = (int)((valueBaseSize + Padding) * (fontScale));
                        table = new System.Windows.Controls.Grid(); table.Width = Convert.ToDouble(pageWidth * widthScale);
                        table.Height = Convert.ToDouble(pageHeight * heightScale);
                        column = new System.Windows.Controls.ColumnDefinition();
                        column.Width = new System.Windows.GridLength(80 * ScaleFactor);
                        table.ColumnDefinitions.Add(column);
                        column = new System.Windows.Controls.ColumnDefinition();
                        column.Width = new System.Windows.GridLength(80 * ScaleFactor);
                        table.ColumnDefinitions.Add(column);
                        for (int i = 0; i < 50; i++)
                          {
                           table.RowDefinitions.Add(new System.Windows.Controls.RowDefinition()); 
                        }
                        row = Convert.ToInt32(row + 1);
                        pageGrid = new System.Windows.Controls.Grid(); pageGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                        pageGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
                        viewbox = new System.Windows.Controls.Viewbox();
                        pageGrid.Margin = new System.Windows.Thickness(pageLeft, pageTop, rightEdge, bottomEdge);
                        pageGrid.Width = Convert.ToDouble(pageWidth * widthScale);
                        pageGrid.Height = Convert.ToDouble(pageHeight * heightScale);
                        pageGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                        System.Windows.Controls.Grid.SetRow(viewbox, Convert.ToInt32(0));
                        System.Windows.Controls.Grid.SetColumn(viewbox, Convert.ToInt32(0));
                        viewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                        viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
                    }
                    text =DateTable.Rows[Convert.ToInt32(dateIndex)][0].ToString();
                   date.StrToDtType(text);
                    if ((date.Month!=month)||(date.Year!=year))
                    {
                        month=date.Month;
                        year=date.Year;
                        cell = new System.Windows.Controls.TextBlock();
                        System.Windows.Controls.Grid.SetRow(cell,Convert.ToInt32(row));
                        System.Windows.Controls.Grid.SetColumn(cell,Convert.ToInt32(0));
                        System.Windows.Controls.Grid.SetColumnSpan(cell, 2);
                        cell.HorizontalAlignment=System.Windows.HorizontalAlignment.Center;
                        System.Windows.Documents.Run run=new System.Windows.Documents.Run();
                        run.FontFamily=Fonts.ThemeFontFamily11;
                        run.Text = MonthNames2[month-1];
                        run.FontSize=Convert.ToDouble(bodyFontSize);run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        cell.Inlines.Add(run);
                        run=new System.Windows.Documents.Run();
                        run.FontFamily=Fonts.ThemeFontFamily21;
                        run.Text = "," + year;
                        run.FontSize=Convert.ToDouble(ValueFontSize);run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        cell.Inlines.Add(run);
                        table.Children.Add(cell);
                        row = Convert.ToInt32(row + 1);
                   
                    }
                 
                    CurrentSlotIndex = Convert.ToInt32(0);
                    CurrentDayIndex =Convert.ToInt32(dateIndex);
                    TimeTable = MuhurtaEngine.CallFillTime(CurrentDayIndex, out RowKinds,out RowOffsets);
                    RecordResult = MuhurtaEngine.SetRecForMuArr(2,CurrentDayIndex,0);

                    rangeStarted = false;
                    hasRangeEnd = false;
                    rangeCount = Convert.ToInt32(0);

                    for (int slotIndex = 0; slotIndex < TimeTable.Rows.Count; slotIndex++) {
                        if (row == 50) {
                            row = -1;
                              viewbox.Child=table;
                            pageGrid.Children.Add(viewbox);
                            fixedPage.Children.Add(pageGrid);
                            if (LimitPages) {
                                if (PageLimit != pageNumber) { pageNumber = Convert.ToInt32(pageNumber + 1); } else { return; }
                            } else {
                                pageCount = Convert.ToInt32(pageCount + 1);
                                AddCurrentPage(); pageNumber = Convert.ToInt32(pageNumber + 1);
                                PageLabels.Add(pageCount, PageTitle + "-[" + pageNumber + "]");
                            }
                            StartPage();
                            BaseOffset = Convert.ToInt32(0);
                            ComputeScaledLayout(pageWidth,pageHeight);
                            pageLeft = ToPageX(leftEdge); pageTop = ToPageY(top); fontScale = ScaleFactor;
                            if (ScaleFactor > MaxScale) { fontScale = MaxScale; }
                            bodyFontSize = (int)((BaseBodyFontSize + Padding) * (fontScale));
                            TitleFontSize = (int)((baseTitleSize + Padding) * (fontScale));
                            ValueFontSize = (int)((valueBaseSize + Padding) * (fontScale));
                            table = new System.Windows.Controls.Grid(); table.Width = Convert.ToDouble(pageWidth * widthScale);
                            table.Height = Convert.ToDouble(pageHeight * heightScale);
                            column = new System.Windows.Controls.ColumnDefinition();
                            column.Width = new System.Windows.GridLength(80 * ScaleFactor);
                            table.ColumnDefinitions.Add(column);
                            column = new System.Windows.Controls.ColumnDefinition();
                            column.Width = new System.Windows.GridLength(80 * ScaleFactor);
                            table.ColumnDefinitions.Add(column);
                            for (int i = 0; i < 50; i++)
                            {
                                table.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                            }
                            row = Convert.ToInt32(row + 1);
                            pageGrid = new System.Windows.Controls.Grid(); pageGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                            pageGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
                            viewbox = new System.Windows.Controls.Viewbox();
                            pageGrid.Margin = new System.Windows.Thickness(pageLeft, pageTop, rightEdge, bottomEdge);
                            pageGrid.Width = Convert.ToDouble(pageWidth * widthScale);
                            pageGrid.Height = Convert.ToDouble(pageHeight * heightScale);
                            pageGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                            System.Windows.Controls.Grid.SetRow(viewbox, Convert.ToInt32(0));
                            System.Windows.Controls.Grid.SetColumn(viewbox, Convert.ToInt32(0));
                            viewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                            viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
                        }
                        text = TimeTable.Rows[slotIndex][0].ToString();
                        if (RowKinds[slotIndex] == 0) {
                            if (!rangeStarted) {
                                rangeStart = text; rangeStarted = true;
                                text = TimeTable.Rows[slotIndex][1].ToString(); rangeEnd = text;
                                hasRangeEnd = true;
                            }
                            else {
                                text = TimeTable.Rows[slotIndex][1].ToString(); rangeEnd = text;
                                hasRangeEnd = true;
                            }
                        } 
                        else if (RowKinds[slotIndex] == 1) {
                            if (rangeStarted) {
                                if (hasRangeEnd) {
                                    text = rangeStart + " " + Separator2 + " " + rangeEnd;
                                    rangeCount = Convert.ToInt32(rangeCount + 1);
                                    if (rangeCount == 1) {
                                        cell = new System.Windows.Controls.TextBlock(); cell.FontSize = Convert.ToDouble(ValueFontSize); cell.FontFamily = Fonts.ThemeFontFamily21; cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                        System.Windows.Controls.Grid.SetRow(cell, Convert.ToInt32(row));
                                        System.Windows.Controls.Grid.SetColumn(cell, Convert.ToInt32(0));
                                        cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                                        cell.Text = DateTable.Rows[Convert.ToInt32(dateIndex)][0].ToString();
                                        table.Children.Add(cell);
                                         cell = new System.Windows.Controls.TextBlock(); cell.FontSize = Convert.ToDouble(bodyFontSize); cell.FontFamily = Fonts.ThemeFontFamily11; cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                        System.Windows.Controls.Grid.SetRow(cell, Convert.ToInt32(row));
                                        System.Windows.Controls.Grid.SetColumn(cell, Convert.ToInt32(1));
                                        cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                                        cell.Text = WeekdayNames[Convert.ToInt32(DateTable.Rows[Convert.ToInt32(dateIndex)][1])];
                                        table.Children.Add(cell);
                                        row = Convert.ToInt32(row + 1);
                                    }
                                    rangeStarted = false;
                                    hasRangeEnd=false;
                                }
                            }
                        }
                        if (slotIndex == TimeTable.Rows.Count - 1) {
                            if (rangeStarted) {
                                if (hasRangeEnd) {
                                    text = rangeStart + " " + Separator2 + " " + rangeEnd;
                                    rangeCount = Convert.ToInt32(rangeCount + 1);
                                    if (rangeCount == 1) {
                                        cell = new System.Windows.Controls.TextBlock(); cell.FontSize = Convert.ToDouble(ValueFontSize); cell.FontFamily = Fonts.ThemeFontFamily21; cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                        System.Windows.Controls.Grid.SetRow(cell, Convert.ToInt32(row));
                                        System.Windows.Controls.Grid.SetColumn(cell, Convert.ToInt32(0));
                                        cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                                        cell.Text = DateTable.Rows[Convert.ToInt32(dateIndex)][0].ToString();
                                        table.Children.Add(cell);
                                        cell = new System.Windows.Controls.TextBlock(); cell.FontSize = Convert.ToDouble(bodyFontSize); cell.FontFamily = Fonts.ThemeFontFamily11; cell.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                        System.Windows.Controls.Grid.SetRow(cell, Convert.ToInt32(row));
                                        System.Windows.Controls.Grid.SetColumn(cell, Convert.ToInt32(1));
                                        cell.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                                        cell.Text = WeekdayNames[Convert.ToInt32(DateTable.Rows[Convert.ToInt32(dateIndex)][1])];
                                        table.Children.Add(cell);
                                        row = Convert.ToInt32(row + 1);
                                    }
                                    rangeStarted = false;
                                    hasRangeEnd = false;
                                }
                            }
                        }
                        
                    }
                }
                viewbox.Child = table;
                pageGrid.Children.Add(viewbox);
                fixedPage.Children.Add(pageGrid);
                LeoCalc.GlobalFunction.ActiveSet = null;
                PrintButton.Visibility = System.Windows.Visibility.Visible;

            }

            return;
        }
    }
}

#pragma warning restore 1591
