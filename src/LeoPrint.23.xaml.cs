/*
 * Builds one header block of a printed calendar page and appends it to fixedPage. It sizes fonts
 * from the scaled layout, works out a start month from startYear and monthOffset, and asks
 * LeoCalc.Panchang for the samvat of that date. It then lays out a two-row, five-column grid. Row
 * 0 holds two month-name pairs on either side of a centred title with the Gregorian year and
 * samvat. Row 1 holds two label boxes, two calendar-system labels and the current location with
 * latitude and longitude. The grid sits in a uniformly stretching Viewbox inside a StackPanel
 * placed by page coordinates, and text choices switch on LayoutMode and MaleSet.City.
 */
#pragma warning disable 1591

namespace SolvoTix {
    
    
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        /// <summary>
        /// left and top pass through ToPageX and ToPageY before becoming the panel's left and top
        /// margin, while right and bottom are used unchanged as its right and bottom margin. width
        /// and height are multiplied by widthScale and heightScale for both the panel and the inner
        /// grid.
        /// </summary>
        private void BuildMonthPanel(double left, double right, double top, double bottom, double width, double height) {
            double x = left;
            double rightMargin = right;
            double bottomMargin = bottom;
            // BaseOffset is set to zero on every call, before ComputeScaledLayout runs.
            // ScaleFactor is read only after that call.
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            // The font scale is ScaleFactor capped at MaxScale; for example ScaleFactor 1.4 with
            // MaxScale 1.2 gives 1.2. The column widths further down use ScaleFactor uncapped, not
            // this value.
            double scale = this.ScaleFactor;
            if ((this.ScaleFactor > this.MaxScale)) {
                scale = this.MaxScale;
            }
            // LayoutMode above zero picks one set of base-size offsets, and zero or below picks
            // the other. Each size is truncated by the int cast: BaseBodyFontSize 12, Padding 1
            // and scale 0.9 give (12 + 1) * 0.9 = 11.7, stored as 11.
            if ((this.LayoutMode > 0)) {
                this.bodyFontSize = ((int)((this.BaseBodyFontSize + this.Padding) * scale));
                this.headerFontSize = ((int)((this.BaseNoteSize - 1 + this.Padding) * scale));
                this.TitleFontSize = ((int)((this.baseTitleSize - 2) * scale));
                this.ValueFontSize = ((int)((this.valueBaseSize + this.Padding) * scale));
            }
            else {
                // In this branch the header size comes from BaseHeaderFontSize without Padding,
                // where the other branch uses BaseNoteSize plus Padding. With the numbers above
                // the body size is (12 - 2 + 1) * 0.9 = 9.9, stored as 9.
                this.bodyFontSize = ((int)((this.BaseBodyFontSize - 2 + this.Padding) * scale));
                this.headerFontSize = ((int)((this.BaseHeaderFontSize - 1) * scale));
                this.TitleFontSize = ((int)((this.baseTitleSize - 1) * scale));
                this.ValueFontSize = ((int)((this.valueBaseSize - 2 + this.Padding) * scale));
            }
            double pageX = this.ToPageX(x);
            double pageY = this.ToPageY(top);
            // The panel and the grid get the same scaled size, and the Viewbox between them fits
            // the grid to it.
            System.Windows.Controls.StackPanel panel = new System.Windows.Controls.StackPanel();
            panel.Width = (width * this.widthScale);
            panel.Height = (height * this.heightScale);
            panel.Margin = new System.Windows.Thickness(pageX, pageY, rightMargin, bottomMargin);
            panel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            System.DateTime startDate;
            int yearFontSize = this.headerFontSize;
            // With LayoutMode above zero, the year and the parentheses around the samvat use a
            // font four units below the header size, so header 20 gives 16.
            if ((this.LayoutMode > 0)) {
                yearFontSize = (this.headerFontSize - 4);
            }
            // Each monthOffset step moves four months from 1 January of startYear. Offset 0 starts
            // in January, 1 in May, 2 in September and 3 in January of the next year, always on
            // day 1. The block then names this month and the three after it.
            int monthsToAdd = (4 * this.monthOffset);
            startDate = new System.DateTime(this.startYear, 1, 1);
            startDate = startDate.AddMonths(monthsToAdd);
            // The first day of the start month is copied field by field into a LeoCalc.DtType and
            // passed to CallForSamvat, whose out value is the samvat shown in the title.
            LeoCalc.DtType date = new LeoCalc.DtType();
            date.Day = startDate.Day;
            date.Month = startDate.Month;
            date.Year = startDate.Year;
            LeoCalc.Panchang panchang = new LeoCalc.Panchang();
            int samvat = 0;
            panchang.CallForSamvat(date, out samvat);
            System.Windows.Controls.TextBlock textBlock;
            // Uniform stretch scales the grid to fit the panel while keeping its proportions.
            System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();
            System.Windows.Controls.Grid.SetRow(viewbox, 0);
            System.Windows.Controls.Grid.SetColumn(viewbox, 0);
            viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            // row starts at -1 and is incremented as each row definition is added, so the header
            // lands in row 0 and the label line in row 1.
            int row = -1;
            System.Windows.Controls.Grid grid = new System.Windows.Controls.Grid();
            grid.Width = (width * this.widthScale);
            grid.Height = (height * this.heightScale);
            // Five columns at 40, 120, 320, 120 and 40 times ScaleFactor, 640 in all; with
            // ScaleFactor 1.5 they become 60, 180, 480, 180 and 60. The outer two hold the label
            // boxes.
            System.Windows.Controls.ColumnDefinition column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength((40 * this.ScaleFactor));
            grid.ColumnDefinitions.Add(column);
            column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength((120 * this.ScaleFactor));
            grid.ColumnDefinitions.Add(column);
            column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength((320 * this.ScaleFactor));
            grid.ColumnDefinitions.Add(column);
            column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength((120 * this.ScaleFactor));
            grid.ColumnDefinitions.Add(column);
            column = new System.Windows.Controls.ColumnDefinition();
            column.Width = new System.Windows.GridLength((40 * this.ScaleFactor));
            grid.ColumnDefinitions.Add(column);
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row = (row + 1);
            // Left header: the start month and the month after it, joined by Separator2 and
            // spanning columns 0 and 1. Offset 1 reads MonthNames2[4] and MonthNames2[5].
            // MonthNames2 is indexed by month minus one, so it needs twelve entries.
            textBlock = new System.Windows.Controls.TextBlock();
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            textBlock.Margin = new System.Windows.Thickness(4, 0, 0, 0);
            System.Windows.Controls.Grid.SetRow(textBlock, row);
            System.Windows.Controls.Grid.SetColumn(textBlock, 0);
            System.Windows.Controls.Grid.SetColumnSpan(textBlock, 2);
            System.Windows.Documents.Run run = new System.Windows.Documents.Run();
            // Month pairs are set two units below the header size, in bold.
            run.FontSize = (this.headerFontSize - 2);
            run.FontWeight = System.Windows.FontWeights.Bold;
            run.FontFamily = this.Fonts.ThemeFontFamily11;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            System.String text = (this.MonthNames2[(startDate.Month - 1)] + (" " + this.Separator2));
            text = (text + (" " + this.MonthNames2[startDate.AddMonths(1).Month - 1]));
            run.Text = text;
            textBlock.Inlines.Add(run);
            grid.Children.Add(textBlock);
            // Centred title in column 2. No row is set, so it takes the grid's default row 0.
            textBlock = new System.Windows.Controls.TextBlock();
            System.Windows.Controls.Grid.SetColumn(textBlock, 2);
            textBlock.FontWeight = System.Windows.FontWeights.Bold;
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            run = new System.Windows.Documents.Run();
            run.FontFamily = this.Fonts.ThemeFontFamily11;
            // Only element 7 of the expanded DBPackageTypeNm resource is used, trimmed, so the
            // template must expand to at least eight parts.
            System.String[] parts = AppSettings.ExpandResourceTemplate(this.Resources.GetString("DBPackageTypeNm"), ref this.Resources);
            run.Text = (parts[7].Trim() + " ");
            run.FontSize = this.headerFontSize;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            // Year of the start date. It equals startYear for offsets 0 to 2 and is one higher for
            // offset 3.
            run = new System.Windows.Documents.Run();
            run.FontFamily = this.Fonts.ThemeFontFamily21;
            run.Text = startDate.Year.ToString();
            run.FontSize = yearFontSize;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            run = new System.Windows.Documents.Run();
            run.FontSize = yearFontSize;
            run.FontFamily = this.Fonts.ThemeFontFamily21;
            run.FontWeight = System.Windows.FontWeights.Bold;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            run.Text = " (";
            textBlock.Inlines.Add(run);
            System.Object[] samvatParts;
            // For monthOffset 0 the samvat is shown as a range ending in the next year's last two
            // digits. Samvat 2080 gives the prefix, 2080, Separator2 and 81, taken from
            // "2081".Substring(2). Other offsets show the single samvat number. Substring(2) needs
            // samvat + 1 to have at least two digits.
            if ((this.monthOffset == 0)) {
                run = new System.Windows.Documents.Run();
                run.FontSize = this.headerFontSize;
                run.FontFamily = this.Fonts.ThemeFontFamily09;
                run.FontWeight = System.Windows.FontWeights.Bold;
                run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                parts = AppSettings.ExpandResourceTemplate(this.Resources.GetString("Samvat"), ref this.Resources);
                // string.Concat turns the int samvat into its decimal text when joining the five
                // parts.
                samvatParts = new System.Object[5];
                samvatParts[0] = parts[0];
                samvatParts[1] = " ";
                samvatParts[2] = samvat;
                samvatParts[3] = this.Separator2;
                samvatParts[4] = (samvat + 1).ToString().Substring(2);
                text = string.Concat(samvatParts);
                run.Text = text;
                textBlock.Inlines.Add(run);
            }
            else {
                run = new System.Windows.Documents.Run();
                run.FontSize = this.headerFontSize;
                run.FontFamily = this.Fonts.ThemeFontFamily09;
                run.FontWeight = System.Windows.FontWeights.Bold;
                run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                parts = AppSettings.ExpandResourceTemplate(this.Resources.GetString("Samvat"), ref this.Resources);
                run.Text = (parts[0] + (" " + samvat));
                textBlock.Inlines.Add(run);
            }
            // Closes the parenthesis opened before the samvat, in the year font.
            run = new System.Windows.Documents.Run();
            run.FontSize = yearFontSize;
            run.FontFamily = this.Fonts.ThemeFontFamily21;
            run.FontWeight = System.Windows.FontWeights.Bold;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            run.Text = ")";
            textBlock.Inlines.Add(run);
            grid.Children.Add(textBlock);
            // Right header: the second and third months after the start, spanning columns 3 and 4
            // with a 4-unit right inset. Offset 1 reads MonthNames2[6] and MonthNames2[7], and
            // offset 2 reads 10 and 11.
            textBlock = new System.Windows.Controls.TextBlock();
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            textBlock.Margin = new System.Windows.Thickness(0, 0, 4, 0);
            System.Windows.Controls.Grid.SetRow(textBlock, row);
            System.Windows.Controls.Grid.SetColumn(textBlock, 3);
            System.Windows.Controls.Grid.SetColumnSpan(textBlock, 2);
            run = new System.Windows.Documents.Run();
            run.FontSize = (this.headerFontSize - 2);
            run.FontWeight = System.Windows.FontWeights.Bold;
            run.FontFamily = this.Fonts.ThemeFontFamily11;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            text = (this.MonthNames2[(startDate.AddMonths(2).Month - 1)] + (" " + this.Separator2));
            text = (text + (" " + this.MonthNames2[startDate.AddMonths(3).Month - 1]));
            run.Text = text;
            textBlock.Inlines.Add(run);
            grid.Children.Add(textBlock);
            // The box label is picked by LayoutMode: "Maas" for zero or below, the alternate
            // string otherwise. The same switch picks every text label in the second row.
            text = "Maas";
            if ((this.LayoutMode > 0)) {
                text = "ekl";
            }
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row = (row + 1);
            // Left label box in column 0. It has a thin ThemeColor34 outline, no fill, and is
            // inset 4 on the left and 2 above and below.
            System.Windows.Controls.Border border = new System.Windows.Controls.Border();
            border.Margin = new System.Windows.Thickness(4, 2, 0, 2);
            border.BorderThickness = new System.Windows.Thickness(0.25, 0.25, 0.25, 0.25);
            border.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor34);
            border.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            border.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(border, row);
            System.Windows.Controls.Grid.SetColumn(border, 0);
            textBlock = new System.Windows.Controls.TextBlock();
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            textBlock.Text = text;
            textBlock.FontSize = this.bodyFontSize;
            textBlock.FontWeight = System.Windows.FontWeights.Bold;
            textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
            textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            border.Child = textBlock;
            grid.Children.Add(border);
            // Label for the left-hand system, left-aligned across columns 1 and 2, with a leading
            // space setting it off from the box.
            text = "Purnimaant/Krishnadi";
            if ((this.LayoutMode > 0)) {
                text = "iwf.kZekUr@Ñ\".kkfn@pS=kfn";
            }
            textBlock = new System.Windows.Controls.TextBlock();
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            System.Windows.Controls.Grid.SetRow(textBlock, row);
            System.Windows.Controls.Grid.SetColumn(textBlock, 1);
            System.Windows.Controls.Grid.SetColumnSpan(textBlock, 2);
            run = new System.Windows.Documents.Run();
            run.FontSize = this.bodyFontSize;
            run.FontWeight = System.Windows.FontWeights.Bold;
            run.FontFamily = this.Fonts.ThemeFontFamily08;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            run.Text = (" " + text);
            textBlock.Inlines.Add(run);
            grid.Children.Add(textBlock);
            // Location text, centred in column 2. Only the exact, case-sensitive city names
            // "Delhi" and "Ujjain" get a fixed replacement string in ThemeFontFamily08 at body
            // size. Any other city name is printed as stored, in ThemeFontFamily21 at
            // ValueFontSize.
            textBlock = new System.Windows.Controls.TextBlock();
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            System.Windows.Controls.Grid.SetRow(textBlock, row);
            System.Windows.Controls.Grid.SetColumn(textBlock, 2);
            if ((LeoCalc.GlobalFunction.MaleSet.City == "Delhi")) {
                run = new System.Windows.Documents.Run();
                run.FontSize = this.bodyFontSize;
                run.FontWeight = System.Windows.FontWeights.Bold;
                run.FontFamily = this.Fonts.ThemeFontFamily08;
                run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                run.Text = "fnYyh";
                textBlock.Inlines.Add(run);
            }
            else if ((LeoCalc.GlobalFunction.MaleSet.City == "Ujjain")) {
                run = new System.Windows.Documents.Run();
                run.FontSize = this.bodyFontSize;
                run.FontWeight = System.Windows.FontWeights.Bold;
                run.FontFamily = this.Fonts.ThemeFontFamily08;
                run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                run.Text = "mTtSu";
                textBlock.Inlines.Add(run);
            }
            else {
                run = new System.Windows.Documents.Run();
                run.FontSize = this.ValueFontSize;
                run.FontWeight = System.Windows.FontWeights.Bold;
                run.FontFamily = this.Fonts.ThemeFontFamily21;
                run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                run.Text = LeoCalc.GlobalFunction.MaleSet.City;
                textBlock.Inlines.Add(run);
            }
            // Latitude and then longitude follow. Each has a numeric run from LatLongToStr1 at
            // ValueFontSize and a direction word at body size.
            run = new System.Windows.Documents.Run();
            run.FontSize = this.ValueFontSize;
            run.FontWeight = System.Windows.FontWeights.Bold;
            run.FontFamily = this.Fonts.ThemeFontFamily21;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            run.Text = (", " 
                        + (LeoCalc.GlobalFunction.MaleSet.Latitude.LatLongToStr1() + " "));
            textBlock.Inlines.Add(run);
            run = new System.Windows.Documents.Run();
            run.FontSize = this.bodyFontSize;
            run.FontWeight = System.Windows.FontWeights.Bold;
            run.FontFamily = this.Fonts.ThemeFontFamily08;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // DirectionLbl's result, cast to int, indexes the expanded DirectionLabelsFullNm
            // resource, so it must fall within that array.
            run.Text = AppSettings.ExpandResourceTemplate(this.Resources.GetString("DirectionLabelsFullNm"), ref this.Resources)[((int)(LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.MaleSet.Latitude.Direction)))];
            textBlock.Inlines.Add(run);
            run = new System.Windows.Documents.Run();
            run.FontSize = this.ValueFontSize;
            run.FontWeight = System.Windows.FontWeights.Bold;
            run.FontFamily = this.Fonts.ThemeFontFamily21;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            run.Text = (", " 
                        + (LeoCalc.GlobalFunction.MaleSet.Longitude.LatLongToStr1() + " "));
            textBlock.Inlines.Add(run);
            run = new System.Windows.Documents.Run();
            run.FontSize = this.bodyFontSize;
            run.FontWeight = System.Windows.FontWeights.Bold;
            run.FontFamily = this.Fonts.ThemeFontFamily08;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // The same lookup as for latitude, using the longitude's direction.
            run.Text = AppSettings.ExpandResourceTemplate(this.Resources.GetString("DirectionLabelsFullNm"), ref this.Resources)[((int)(LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.MaleSet.Longitude.Direction)))];
            textBlock.Inlines.Add(run);
            grid.Children.Add(textBlock);
            // Right-hand system label, chosen by LayoutMode like the left one.
            text = "Amaant/Shukladi/Kartikadi";
            if ((this.LayoutMode > 0)) {
                text = "vekUr@'kqDykfn@dkfrZdkfn";
            }
            // The label is right-aligned across columns 2 and 3, with a trailing space before the
            // right box. Column 2 also holds the centred location text.
            textBlock = new System.Windows.Controls.TextBlock();
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            System.Windows.Controls.Grid.SetRow(textBlock, row);
            System.Windows.Controls.Grid.SetColumn(textBlock, 2);
            System.Windows.Controls.Grid.SetColumnSpan(textBlock, 2);
            run = new System.Windows.Documents.Run();
            run.FontSize = this.bodyFontSize;
            run.FontWeight = System.Windows.FontWeights.Bold;
            run.FontFamily = this.Fonts.ThemeFontFamily08;
            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            run.Text = (text + " ");
            textBlock.Inlines.Add(run);
            grid.Children.Add(textBlock);
            text = "Maas";
            if ((this.LayoutMode > 0)) {
                text = "ekl";
            }
            // Right label box in column 4. It differs from the left one in being outlined and
            // filled with ThemeColor33, and it is inset 4 on the right.
            border = new System.Windows.Controls.Border();
            border.Margin = new System.Windows.Thickness(0, 2, 4, 2);
            border.BorderThickness = new System.Windows.Thickness(0.25, 0.25, 0.25, 0.25);
            border.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor33);
            border.Background = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor33);
            border.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            border.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(border, row);
            System.Windows.Controls.Grid.SetColumn(border, 4);
            textBlock = new System.Windows.Controls.TextBlock();
            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            textBlock.Text = text;
            textBlock.FontSize = this.bodyFontSize;
            textBlock.FontWeight = System.Windows.FontWeights.Bold;
            textBlock.FontFamily = this.Fonts.ThemeFontFamily08;
            textBlock.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            border.Child = textBlock;
            grid.Children.Add(border);
            // The grid goes into the Viewbox, the Viewbox into the panel, and the panel onto
            // fixedPage. Each call adds one new panel and removes none.
            viewbox.Child = grid;
            panel.Children.Add(viewbox);
            this.fixedPage.Children.Add(panel);
        }
    }
}

#pragma warning restore 1591
