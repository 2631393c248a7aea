/*
 * Adds single-line text elements to the fixed page being built: a date stamp, two headings taken
 * from expanded resource templates, and the active set's name. Each method follows one pattern. It
 * resets BaseOffset, lets a layout routine compute ScaleFactor for the given box, caps it at
 * MaxScale and derives a font size. It then places a TextBlock inside an inner panel, inside a
 * uniformly stretching Viewbox, inside an outer container whose margin sets its position, and
 * appends that container to fixedPage. The font-size fields and BaseOffset are shared class state,
 * and each call overwrites them.
 */
#pragma warning disable 1591

namespace SolvoTix {
    
    
    /// <summary>
    /// LeoPrint
    /// </summary>
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        /// <summary>
        /// Places a right-aligned "Date: " line with the current local date in the box given by the
        /// six arguments, using the title font settings. Only left and top are converted to page
        /// positions; right and bottom go into the margin as given.
        /// </summary>
        private void AddDateStamp(double left, double right, double top, double bottom, double width, double height) {
            // BaseOffset is reset before the layout routine runs, so a value left by an earlier
            // element is not kept.
            BaseOffset = 0;
            // ScaleFactor is read straight after this call, so the call must come first.
            ComputeScaledLayout(width, height);
            double scale = ScaleFactor;
            // The cap stops text growing past MaxScale in large boxes, and smaller factors pass
            // through unchanged: a factor of 2.4 with MaxScale 1.5 gives 1.5.
            if (ScaleFactor > MaxScale) {
                scale = MaxScale;
            }
            // The int cast truncates. With baseTitleSize + Padding of 20 and scale 1.5 the size is
            // 30; with a nonzero LayoutMode the base drops by 3, so 17 * 1.5 = 25.5 becomes 25.
            TitleFontSize = (int)((baseTitleSize + Padding) * scale);
            if (LayoutMode != 0) {
                TitleFontSize = (int)((baseTitleSize - 3 + Padding) * scale);
            }
            double pageLeft = ToPageX(left);
            double pageTop = ToPageY(top);
            System.Windows.Controls.StackPanel outerPanel = new System.Windows.Controls.StackPanel();
            // The outer panel gets the scaled box size, and the inner panel gets the same size so
            // the Viewbox scales a box of known proportions.
            outerPanel.Width = width * widthScale;
            outerPanel.Height = height * heightScale;
            outerPanel.Margin = new System.Windows.Thickness(pageLeft, pageTop, right, bottom);
            System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();
            // Uniform stretch scales the inner panel as a whole while keeping its aspect ratio.
            viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            System.Windows.Controls.StackPanel innerPanel = new System.Windows.Controls.StackPanel();
            innerPanel.Width = width * widthScale;
            innerPanel.Height = height * heightScale;
            innerPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            System.Windows.Controls.TextBlock text = new System.Windows.Controls.TextBlock();
            text.FontSize = TitleFontSize;
            text.FontFamily = Fonts.ThemeFontFamily21;
            text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            text.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            text.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            text.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor14);
            // In a custom format "/" is replaced by the current culture's date separator, and
            // DateTime.Now is local time, so the printed date follows the machine's clock and
            // culture when the page is built.
            text.Text = "Date: " + System.DateTime.Now.ToString("dd/MM/yyyy");
            innerPanel.Children.Add(text);
            viewbox.Child = innerPanel;
            outerPanel.Children.Add(viewbox);
            // Nothing is removed first, so each call adds another element to fixedPage.
            fixedPage.Children.Add(outerPanel);
        }

        /// <summary>
        /// Produces the same stamp as AddDateStamp, but sizing comes from ComputeAltScaledLayout
        /// and position from PaddedX and PaddedY, so it lands where that alternate layout puts it.
        /// </summary>
        private void AddDateStampAlt(double left, double right, double top, double bottom, double width, double height) {
            BaseOffset = 0;
            // As in AddDateStamp, ScaleFactor is read after this call, so the order must stay.
            ComputeAltScaledLayout(width, height);
            double scale = ScaleFactor;
            if (ScaleFactor > MaxScale) {
                scale = MaxScale;
            }
            TitleFontSize = (int)((baseTitleSize + Padding) * scale);
            if (LayoutMode != 0) {
                TitleFontSize = (int)((baseTitleSize - 3 + Padding) * scale);
            }
            // These take the place of ToPageX and ToPageY; right and bottom still go into the
            // margin unconverted.
            double pageLeft = PaddedX(left);
            double pageTop = PaddedY(top);
            System.Windows.Controls.StackPanel outerPanel = new System.Windows.Controls.StackPanel();
            outerPanel.Width = width * widthScale;
            outerPanel.Height = height * heightScale;
            outerPanel.Margin = new System.Windows.Thickness(pageLeft, pageTop, right, bottom);
            System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();
            viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            System.Windows.Controls.StackPanel innerPanel = new System.Windows.Controls.StackPanel();
            innerPanel.Width = width * widthScale;
            innerPanel.Height = height * heightScale;
            innerPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            System.Windows.Controls.TextBlock text = new System.Windows.Controls.TextBlock();
            text.FontSize = TitleFontSize;
            text.FontFamily = Fonts.ThemeFontFamily21;
            text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            text.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            text.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            text.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor14);
            text.Text = "Date: " + System.DateTime.Now.ToString("dd/MM/yyyy");
            innerPanel.Children.Add(text);
            viewbox.Child = innerPanel;
            outerPanel.Children.Add(viewbox);
            fixedPage.Children.Add(outerPanel);
        }

        /// <summary>
        /// Adds a centred heading whose text is one entry of the expanded PrnAstroHeader resource.
        /// It is sized from ValueSize rather than the title size, with no LayoutMode adjustment.
        /// </summary>
        private void AddAstroHeader(double left, double right, double top, double bottom, double width, double height) {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double scale = ScaleFactor;
            if (ScaleFactor > MaxScale) {
                scale = MaxScale;
            }
            // headerFontSize is shared with the other header methods and is overwritten here. For
            // example, ValueSize + Padding of 16 with scale 1.25 gives 20.
            headerFontSize = (int)((ValueSize + Padding) * scale);
            double pageLeft = ToPageX(left);
            double pageTop = ToPageY(top);
            System.Windows.Controls.StackPanel outerPanel = new System.Windows.Controls.StackPanel();
            outerPanel.Width = width * widthScale;
            outerPanel.Height = height * heightScale;
            outerPanel.Margin = new System.Windows.Thickness(pageLeft, pageTop, right, bottom);
            System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();
            viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            System.Windows.Controls.StackPanel innerPanel = new System.Windows.Controls.StackPanel();
            innerPanel.Width = width * widthScale;
            innerPanel.Height = height * heightScale;
            innerPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            System.Windows.Controls.TextBlock text = new System.Windows.Controls.TextBlock();
            text.FontSize = headerFontSize;
            text.FontFamily = Fonts.ThemeFontFamily09;
            text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle09);
            text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle09);
            text.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            text.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // Only the entry at index 9 of the expansion is shown, so the expansion must yield at
            // least ten entries. Resources is passed by ref, so the call may replace it.
            text.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAstroHeader"), ref Resources)[9];
            innerPanel.Children.Add(text);
            viewbox.Child = innerPanel;
            outerPanel.Children.Add(viewbox);
            fixedPage.Children.Add(outerPanel);
        }

        /// <summary>
        /// Builds the same kind of heading as AddAstroHeader but with Grids instead of StackPanels,
        /// centring the text both ways. Its text is entry 2 of the expanded PrnLKHeader resource.
        /// </summary>
        private void AddLkHeader(double left, double right, double top, double bottom, double width, double height) {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double scale = ScaleFactor;
            if (ScaleFactor > MaxScale) {
                scale = MaxScale;
            }
            headerFontSize = (int)((ValueSize + Padding) * scale);
            double pageLeft = ToPageX(left);
            double pageTop = ToPageY(top);
            System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();
            viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            // row starts at -1 and is incremented once when the second row is added, so the text
            // is placed in row 0.
            int row = -1;
            System.Windows.Controls.Grid innerGrid = new System.Windows.Controls.Grid();
            innerGrid.Width = width * widthScale;
            innerGrid.Height = height * heightScale;
            // Together with the row added below, the inner grid has two equal rows. The text spans
            // both, which centres it vertically over the whole box.
            innerGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            innerGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            System.Windows.Controls.Grid outerGrid = new System.Windows.Controls.Grid();
            outerGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            outerGrid.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            // The outer grid carries the page placement and has a single cell holding the Viewbox.
            outerGrid.Margin = new System.Windows.Thickness(pageLeft, pageTop, right, bottom);
            outerGrid.Width = width * widthScale;
            outerGrid.Height = height * heightScale;
            outerGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(viewbox, 0);
            System.Windows.Controls.Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            innerGrid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row++;
            System.Windows.Controls.TextBlock text = new System.Windows.Controls.TextBlock();
            text.FontSize = headerFontSize;
            text.FontFamily = Fonts.ThemeFontFamily09;
            text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle09);
            text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle09);
            text.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            text.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            text.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            System.Windows.Controls.Grid.SetRow(text, row);
            System.Windows.Controls.Grid.SetRowSpan(text, 2);
            System.Windows.Controls.Grid.SetColumn(text, 0);
            // Entry 2 of the expansion is used, so it must have at least three entries. Resources
            // is passed by ref, as in AddAstroHeader.
            text.Text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnLKHeader"), ref Resources)[2];
            innerGrid.Children.Add(text);
            viewbox.Child = innerGrid;
            outerGrid.Children.Add(viewbox);
            fixedPage.Children.Add(outerGrid);
        }

        /// <summary>
        /// Adds the name of LeoCalc.GlobalFunction.ActiveSet as a centred line. It is laid out like
        /// AddAstroHeader, but its font family is requested by name instead of taken from the
        /// theme.
        /// </summary>
        private void AddSetName(double left, double right, double top, double bottom, double width, double height) {
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            double scale = ScaleFactor;
            if (ScaleFactor > MaxScale) {
                scale = MaxScale;
            }
            headerFontSize = (int)((ValueSize + Padding) * scale);
            double pageLeft = ToPageX(left);
            double pageTop = ToPageY(top);
            System.Windows.Controls.StackPanel outerPanel = new System.Windows.Controls.StackPanel();
            outerPanel.Width = width * widthScale;
            outerPanel.Height = height * heightScale;
            outerPanel.Margin = new System.Windows.Thickness(pageLeft, pageTop, right, bottom);
            System.Windows.Controls.Viewbox viewbox = new System.Windows.Controls.Viewbox();
            viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            System.Windows.Controls.StackPanel innerPanel = new System.Windows.Controls.StackPanel();
            innerPanel.Width = width * widthScale;
            innerPanel.Height = height * heightScale;
            innerPanel.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            System.Windows.Controls.TextBlock text = new System.Windows.Controls.TextBlock();
            text.FontSize = headerFontSize;
            // The family is looked up by name, and WPF falls back to another font if it is not
            // installed.
            text.FontFamily = new System.Windows.Media.FontFamily("LeoPalmEng05");
            text.FontWeight = GetFontWeight(Fonts.ThemeTextStyle09);
            text.FontStyle = GetFontStyle(Fonts.ThemeTextStyle09);
            text.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            text.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // The name is read when the method runs, so the page shows whichever set is active at
            // that moment.
            text.Text = LeoCalc.GlobalFunction.ActiveSet.Name;
            innerPanel.Children.Add(text);
            viewbox.Child = innerPanel;
            outerPanel.Children.Add(viewbox);
            fixedPage.Children.Add(outerPanel);
        }

#pragma warning restore 1591
    }
}
