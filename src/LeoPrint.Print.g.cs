#pragma warning disable 1591

namespace SolvoTix {
    
    
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        private void AddTripapaPageWide(double left, double right, double top, double bottom, double width, double height) {
            
            double leftPosition = left;
            double rightMargin = right;
            
            double bottomMargin = bottom;
            
            this.BaseOffset = 0;
            
            this.ComputeScaledLayout(width, height);
            
            double marginLeft = this.ToPageX(leftPosition);
            
            double marginTop = this.ToPageY(top);
            
            double fontScale = this.ScaleFactor;
            
            if ((this.ScaleFactor > this.MaxScale)) {
                
                fontScale = this.MaxScale;
            }
            
            this.bodyFontSize = ((int)(((this.BaseBodyFontSize + this.Padding)
                            * fontScale)));
            
            this.HeaderFontSize = ((int)(((this.BaseHeaderFontSize + this.Padding)
                            * fontScale)));
            
            this.LabelFontSize = ((int)(((this.labelBaseSize + this.Padding)
                            * fontScale)));
            
            this.TitleFontSize = ((int)(((this.baseTitleSize + this.Padding)
                            * fontScale)));
            
            this.ValueFontSize = ((int)(((this.valueBaseSize + this.Padding)
                            * fontScale)));
            
            System.Windows.Controls.Grid grid = 
                new System.Windows.Controls.Grid();
            
            grid.Width = (width * this.widthScale);

            grid.Height = (height * this.heightScale);
            
            System.Windows.Controls.ColumnDefinition columnDefinition = 
                new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((100 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((45 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            System.Windows.Controls.TextBlock textBlock;

            int row = -1;
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition()
                );

            row++;

            System.Windows.Controls.Grid pageGrid = new System.Windows.Controls.Grid();

            pageGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());

            pageGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());

            System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();
            
            pageGrid.Margin = new System.Windows.Thickness(marginLeft, marginTop, rightMargin, bottomMargin);

            pageGrid.Width = (width * this.widthScale);

            pageGrid.Height = (height * this.heightScale);
            
            pageGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            System.Windows.Controls.Grid.SetRow(viewbox, 0);

            System.Windows.Controls.Grid.SetColumn(viewbox, 0);
            
            viewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            
            viewbox.Stretch = System.Windows.Media.Stretch.Fill;

            int[] tripapaData = null;
            LeoCalc.Astrology astrology = new LeoCalc.Astrology();
            
            astrology.CallTripapa(ref tripapaData);

            textBlock = new System.Windows.Controls.TextBlock();
            textBlock.FontSize = this.TitleFontSize;
            
            textBlock.FontFamily = this.Fonts.ThemeFontFamily06;
            
            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle06);
            
            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle06);
            
            textBlock.HorizontalAlignment = 
                        System.Windows.HorizontalAlignment.Center;
            
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            
            textBlock.Foreground = 
                        new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);

            System.Windows.Controls.Grid.SetRow(textBlock, row);

            System.Windows.Controls.Grid.SetRowSpan(textBlock, 2);

            System.Windows.Controls.Grid.SetColumn(textBlock, 0);

            System.Windows.Controls.Grid.SetColumnSpan(textBlock, 13);

            textBlock.Text = AppSettings.ExpandResourceTemplate(this.Resources.GetString("PrnTripapaHead"), ref this.Resources)[0];
            grid.Children.Add(textBlock);
            this.columnHeaders = AppSettings.ExpandResourceTemplate(this.Resources.GetString("PrnTripapaLeftHead"), ref this.Resources);
            int[] firstNumbers = new int[36];

            int[] secondNumbers = new int[36];

            int[] thirdNumbers = new int[36];
            int headerIndex;
            int column;
            int valueIndex = 0;
            headerIndex = 0;
            while ((headerIndex < 36))
            {
                valueIndex++;
                firstNumbers[headerIndex] = valueIndex;
                headerIndex++;
            }
            headerIndex = 0;
            while ((headerIndex < 36))
            {
                valueIndex++;
                secondNumbers[headerIndex] = valueIndex;
                headerIndex++;
            }
            headerIndex = 0;
            while ((headerIndex < 36))
            {
                valueIndex++;
                thirdNumbers[headerIndex] = valueIndex;
                headerIndex++;
            }
            valueIndex = 0;
            int block;
            block = 0;
            while ((block < 3))
            {
                grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                row++;
                headerIndex = 0;
                while ((headerIndex < this.columnHeaders.Length))
                {
                    grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                    row++;
                    textBlock = new System.Windows.Controls.TextBlock();
                    textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                    textBlock.FontSize = this.LabelFontSize;
                    textBlock.FontFamily = this.Fonts.ThemeFontFamily03;
                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle03);
                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle03);
                    System.Windows.Controls.Grid.SetRow(textBlock, row);
                    System.Windows.Controls.Grid.SetColumn(textBlock, 0);
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

                    textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.Text = this.columnHeaders[headerIndex];
                    grid.Children.Add(textBlock);
                    valueIndex = (block * 12);
                    column = 0;
                    while ((column < 12))
                    {
                        textBlock = new System.Windows.Controls.TextBlock();
                        System.Windows.Controls.Grid.SetRow(textBlock, row);
                        System.Windows.Controls.Grid.SetColumn(textBlock, (column + 1));
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        if ((headerIndex == 0))
                        {
                            textBlock.FontSize = this.ValueFontSize;
                            textBlock.FontFamily = this.Fonts.ThemeFontFamily21;
                            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                            textBlock.Text = firstNumbers[valueIndex].ToString();
                            textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                            grid.Children.Add(textBlock);
                        }
                        else
                        {
                            if ((headerIndex == 1))
                            {
                                textBlock.FontSize = this.ValueFontSize;
                                textBlock.FontFamily = this.Fonts.ThemeFontFamily21;
                                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                textBlock.Text = secondNumbers[valueIndex].ToString();
                                textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                                grid.Children.Add(textBlock);
                            }
                            else
                            {
                                if ((headerIndex == 2))
                                {
                                    textBlock.FontSize = this.ValueFontSize;
                                    textBlock.FontFamily = this.Fonts.ThemeFontFamily21;
                                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                    textBlock.Text = thirdNumbers[valueIndex].ToString();
                                    textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                                    grid.Children.Add(textBlock);
                                }
                            }
                        }
                        if ((block == 0))
                        {
                            if ((headerIndex == 3))
                            {
                                textBlock.FontSize = this.bodyFontSize;
                                textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                textBlock.Text = this.planetNames2[tripapaData[(100 + column)]];
                                textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                grid.Children.Add(textBlock);
                            }
                            else
                            {
                                if ((headerIndex == 4))
                                {
                                    textBlock.FontSize = this.bodyFontSize;
                                    textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                    textBlock.Text = this.planetNames2[tripapaData[(112 + column)]];
                                    textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                    grid.Children.Add(textBlock);
                                }
                                else
                                {
                                    if ((headerIndex == 5))
                                    {
                                        textBlock.FontSize = this.bodyFontSize;
                                        textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                        textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                        textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                        textBlock.Text = this.planetNames2[tripapaData[(124 + column)]];
                                        textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                        grid.Children.Add(textBlock);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if ((block == 1))
                            {
                                if ((headerIndex == 3))
                                {
                                    textBlock.FontSize = this.bodyFontSize;
                                    textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                    textBlock.Text = this.planetNames2[tripapaData[(136 + column)]];
                                    textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                    grid.Children.Add(textBlock);
                                }
                                else
                                {
                                    if ((headerIndex == 4))
                                    {
                                        textBlock.FontSize = this.bodyFontSize;
                                        textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                        textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                        textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                        textBlock.Text = this.planetNames2[tripapaData[(148 + column)]];
                                        textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                        grid.Children.Add(textBlock);
                                    }
                                    else
                                    {
                                        if ((headerIndex == 5))
                                        {
                                            textBlock.FontSize = this.bodyFontSize;
                                            textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                            textBlock.Text = this.planetNames2[tripapaData[(160 + column)]];
                                            textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                            grid.Children.Add(textBlock);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if ((block == 2))
                                {
                                    if ((headerIndex == 3))
                                    {
                                        textBlock.FontSize = this.bodyFontSize;
                                        textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                        textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                        textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                        textBlock.Text = this.planetNames2[tripapaData[(172 + column)]];
                                        textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                        grid.Children.Add(textBlock);
                                    }
                                    else
                                    {
                                        if ((headerIndex == 4))
                                        {
                                            textBlock.FontSize = this.bodyFontSize;
                                            textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                            textBlock.Text = this.planetNames2[tripapaData[(184 + column)]];
                                            textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                            grid.Children.Add(textBlock);
                                        }
                                        else
                                        {
                                            if ((headerIndex == 5))
                                            {
                                                textBlock.FontSize = this.bodyFontSize;
                                                textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                                textBlock.Text = this.planetNames2[tripapaData[(196 + column)]];
                                                textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                                grid.Children.Add(textBlock);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        valueIndex++;
                        column++;
                    }
                    headerIndex++;
                }
                block++;
            }

            System.Windows.Controls.Border border = new System.Windows.Controls.Border();
            if (ShowBorder)
            {
                border.BorderThickness = new System.Windows.Thickness(1, 1, 1, 1);
                border.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
            }
            int columnCount = 12;
            this.AddColumnLines(ref grid, 2, (row + 1), columnCount);
            int[] verticalLineColumns = new int[1];
            verticalLineColumns[0] = 1;
            this.AddVerticalLines(ref grid, verticalLineColumns, (columnCount + 1), 1);
            this.AddDividers(ref grid, 2, (columnCount + 1), row);
            border.Child = grid;
            viewbox.Child = border;
            pageGrid.Children.Add(viewbox);
            this.fixedPage.Children.Add(pageGrid);
        }
        
        private void AddTripapaPageNarrow(double left, double right, double top, double bottom, double width, double height) {
            
            double leftPosition = left;
            double rightMargin = right;
            
            double bottomMargin = bottom;
            
            this.BaseOffset = 0;
            
            this.ComputeScaledLayout(width, height);
            
            double marginLeft = this.ToPageX(leftPosition);
            
            double marginTop = this.ToPageY(top);
            
            double fontScale = this.ScaleFactor;
            
            if ((this.ScaleFactor > this.MaxScale)) {
                
                fontScale = this.MaxScale;
            }
            
            this.bodyFontSize = ((int)(((this.BaseBodyFontSize + this.Padding)
                            * fontScale)));
            
            this.HeaderFontSize = ((int)(((this.BaseHeaderFontSize + this.Padding)
                            * fontScale)));
            
            this.LabelFontSize = ((int)(((this.labelBaseSize + this.Padding)
                            * fontScale)));
            
            this.TitleFontSize = ((int)(((this.baseTitleSize + this.Padding)
                            * fontScale)));
            
            this.ValueFontSize = ((int)(((this.valueBaseSize + this.Padding)
                            * fontScale)));
            
            System.Windows.Controls.Grid grid = 
                new System.Windows.Controls.Grid();
            
            grid.Width = (width * this.widthScale);
            
            grid.Height = (height * this.heightScale);
            
            System.Windows.Controls.ColumnDefinition columnDefinition = 
                new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((100 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            
            columnDefinition = new System.Windows.Controls.ColumnDefinition();
            
            columnDefinition.Width = 
                new System.Windows.GridLength((30 * this.ScaleFactor));
            
            grid.ColumnDefinitions.Add(columnDefinition);
            System.Windows.Controls.TextBlock textBlock;

            int row = -1;
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition()
                );

            row++;

            System.Windows.Controls.Grid pageGrid = new System.Windows.Controls.Grid();

            pageGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());

            pageGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());

            System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();

            pageGrid.Margin = new System.Windows.Thickness(marginLeft, marginTop, rightMargin, bottomMargin);
            pageGrid.Width = (width * this.widthScale);

            pageGrid.Height = (height * this.heightScale);
            pageGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(viewbox, 0);

            System.Windows.Controls.Grid.SetColumn(viewbox, 0);

            viewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            viewbox.Stretch = System.Windows.Media.Stretch.Fill;

            int[] tripapaData = null;
            LeoCalc.Astrology astrology = new LeoCalc.Astrology();
            
            astrology.CallTripapa(ref tripapaData);

            textBlock = new System.Windows.Controls.TextBlock();

            textBlock.FontSize = this.TitleFontSize;
            textBlock.FontFamily = this.Fonts.ThemeFontFamily06;
            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle06);
            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle06);
            textBlock.HorizontalAlignment = 
                        System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            textBlock.Foreground = 
                        new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            System.Windows.Controls.Grid.SetRow(textBlock, row);
            System.Windows.Controls.Grid.SetRowSpan(textBlock, 2);
            System.Windows.Controls.Grid.SetColumn(textBlock, 0);
            System.Windows.Controls.Grid.SetColumnSpan(textBlock, 13);
            textBlock.Text = AppSettings.ExpandResourceTemplate(this.Resources.GetString("PrnTripapaHead"), ref this.Resources)[0];
            grid.Children.Add(textBlock);
            this.columnHeaders = AppSettings.ExpandResourceTemplate(this.Resources.GetString("PrnTripapaLeftHead"), ref this.Resources);
            int[] firstNumbers = new int[36];

            int[] secondNumbers = new int[36];

            int[] thirdNumbers = new int[36];
            int headerIndex;
            int column;
            int valueIndex = 0;
            headerIndex = 0;
            while ((headerIndex < 36))
            {
                valueIndex++;
                firstNumbers[headerIndex] = valueIndex;
                headerIndex++;
            }
            headerIndex = 0;
            while ((headerIndex < 36))
            {
                valueIndex++;
                secondNumbers[headerIndex] = valueIndex;
                headerIndex++;
            }
            headerIndex = 0;
            while ((headerIndex < 36))
            {
                valueIndex++;
                thirdNumbers[headerIndex] = valueIndex;
                headerIndex++;
            }
            valueIndex = 0;
            int block;
            block = 0;
            while ((block < 3))
            {
                grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                row++;
                headerIndex = 0;
                while ((headerIndex < this.columnHeaders.Length))
                {
                    grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                    row++;
                    textBlock = new System.Windows.Controls.TextBlock();
                    textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                    textBlock.FontSize = this.LabelFontSize;
                    textBlock.FontFamily = this.Fonts.ThemeFontFamily03;
                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle03);
                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle03);
                    System.Windows.Controls.Grid.SetRow(textBlock, row);
                    System.Windows.Controls.Grid.SetColumn(textBlock, 0);
                    textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                    textBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
                    textBlock.Text = this.columnHeaders[headerIndex];
                    grid.Children.Add(textBlock);
                    valueIndex = (block * 12);
                    column = 0;
                    while ((column < 12))
                    {
                        textBlock = new System.Windows.Controls.TextBlock();
                        System.Windows.Controls.Grid.SetRow(textBlock, row);
                        System.Windows.Controls.Grid.SetColumn(textBlock, (column + 1));
                        textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        if ((headerIndex == 0))
                        {
                            textBlock.FontSize = this.ValueFontSize;
                            textBlock.FontFamily = this.Fonts.ThemeFontFamily21;
                            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                            textBlock.Text = firstNumbers[valueIndex].ToString();
                            textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                            grid.Children.Add(textBlock);
                        }
                        else
                        {
                            if ((headerIndex == 1))
                            {
                                textBlock.FontSize = this.ValueFontSize;
                                textBlock.FontFamily = this.Fonts.ThemeFontFamily21;
                                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                textBlock.Text = secondNumbers[valueIndex].ToString();
                                textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                                grid.Children.Add(textBlock);
                            }
                            else
                            {
                                if ((headerIndex == 2))
                                {
                                    textBlock.FontSize = this.ValueFontSize;
                                    textBlock.FontFamily = this.Fonts.ThemeFontFamily21;
                                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                    textBlock.Text = thirdNumbers[valueIndex].ToString();
                                    textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                                    grid.Children.Add(textBlock);
                                }
                            }
                        }
                        if ((block == 0))
                        {
                            if ((headerIndex == 3))
                            {
                                textBlock.FontSize = this.bodyFontSize;
                                textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                textBlock.Text = this.planetNames2[tripapaData[(100 + column)]];
                                textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                grid.Children.Add(textBlock);
                            }
                            else
                            {
                                if ((headerIndex == 4))
                                {
                                    textBlock.FontSize = this.bodyFontSize;
                                    textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                    textBlock.Text = this.planetNames2[tripapaData[(112 + column)]];
                                    textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                    grid.Children.Add(textBlock);
                                }
                                else
                                {
                                    if ((headerIndex == 5))
                                    {
                                        textBlock.FontSize = this.bodyFontSize;
                                        textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                        textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                        textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                        textBlock.Text = this.planetNames2[tripapaData[(124 + column)]];
                                        textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                        grid.Children.Add(textBlock);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if ((block == 1))
                            {
                                if ((headerIndex == 3))
                                {
                                    textBlock.FontSize = this.bodyFontSize;
                                    textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                    textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                    textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                    textBlock.Text = this.planetNames2[tripapaData[(136 + column)]];
                                    textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                    grid.Children.Add(textBlock);
                                }
                                else
                                {
                                    if ((headerIndex == 4))
                                    {
                                        textBlock.FontSize = this.bodyFontSize;
                                        textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                        textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                        textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                        textBlock.Text = this.planetNames2[tripapaData[(148 + column)]];
                                        textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                        grid.Children.Add(textBlock);
                                    }
                                    else
                                    {
                                        if ((headerIndex == 5))
                                        {
                                            textBlock.FontSize = this.bodyFontSize;
                                            textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                            textBlock.Text = this.planetNames2[tripapaData[(160 + column)]];
                                            textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                            grid.Children.Add(textBlock);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if ((block == 2))
                                {
                                    if ((headerIndex == 3))
                                    {
                                        textBlock.FontSize = this.bodyFontSize;
                                        textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                        textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                        textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                        textBlock.Text = this.planetNames2[tripapaData[(172 + column)]];
                                        textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                        grid.Children.Add(textBlock);
                                    }
                                    else
                                    {
                                        if ((headerIndex == 4))
                                        {
                                            textBlock.FontSize = this.bodyFontSize;
                                            textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                            textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                            textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                            textBlock.Text = this.planetNames2[tripapaData[(184 + column)]];
                                            textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                            grid.Children.Add(textBlock);
                                        }
                                        else
                                        {
                                            if ((headerIndex == 5))
                                            {
                                                textBlock.FontSize = this.bodyFontSize;
                                                textBlock.FontFamily = this.Fonts.ThemeFontFamily05;
                                                textBlock.FontWeight = this.GetFontWeight(this.Fonts.ThemeTextStyle05);
                                                textBlock.FontStyle = this.GetFontStyle(this.Fonts.ThemeTextStyle05);
                                                textBlock.Text = this.planetNames2[tripapaData[(196 + column)]];
                                                textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                                                grid.Children.Add(textBlock);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        valueIndex++;
                        column++;
                    }
                    headerIndex++;
                }
                block++;
            }

            System.Windows.Controls.Border border = new System.Windows.Controls.Border();
            if (ShowBorder)
            {
                border.BorderThickness = new System.Windows.Thickness(1, 1, 1, 1);
                border.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius = new System.Windows.CornerRadius(BorderCornerRadius);
            }
            int columnCount = 12;
            this.AddColumnLines(ref grid, 2, (row + 1), columnCount);
            int[] verticalLineColumns = new int[1];
            verticalLineColumns[0] = 1;
            this.AddVerticalLines(ref grid, verticalLineColumns, (columnCount + 1), 1);
            this.AddDividers(ref grid, 2, (columnCount + 1), row);
            border.Child = grid;
            viewbox.Child = border;
            pageGrid.Children.Add(viewbox);
            this.fixedPage.Children.Add(pageGrid);
        }
    }
}

#pragma warning restore 1591
