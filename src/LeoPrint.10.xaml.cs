/*
 * Adds print blocks to fixedPage at given page positions. AddMandiSection, AddKpSection and
 * AddUpagrahaSection follow one path: ComputeScaledLayout sets ScaleFactor, which is capped at
 * MaxScale to size fonts. Each then builds a one-cell Grid placed by margin with a Viewbox inside,
 * gets a longitude and sign from a LeoCalc call, and writes one centred line of label, separator,
 * sign name and formatted degree. AddRatnaSection builds a four-column table instead: it ranks
 * strengths from Remedies.GemStrength, then fills nine rows coloured by strength band. All four
 * methods write shared font-size fields such as bodyFontSize and ValueFontSize, so each call
 * replaces the sizes left by the one before.
 */
namespace SolvoTix {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using LeoCalc;
    using System.Resources;
    using System.Collections;
    public sealed partial class LeoPrint : UserControl {
        /// <summary>
        /// Left and top are turned into page coordinates by ToPageX and ToPageY, but right and
        /// bottom go into the margin unchanged. The block's size is width times widthScale and
        /// height times heightScale.
        /// </summary>
        private void AddMandiSection(System.Double left, System.Double right, System.Double top, System.Double bottom, System.Double width, System.Double height) {
            System.Double posX = left;
            System.Double marginRight=right;
            System.Double marginBottom=bottom;
            // BaseOffset is set to zero before ComputeScaledLayout runs, as in every section
            // method here.
            BaseOffset =0;
            // This call has to come before ScaleFactor is read on the next line, because it
            // computes ScaleFactor from width and height.
            ComputeScaledLayout(width, height);
            Double scale=ScaleFactor;
            // The cap affects only the font sizes, while the container size uses widthScale and
            // heightScale. For example, ScaleFactor 1.4 with MaxScale 1.2 gives scale 1.2.
            if(ScaleFactor >MaxScale) {
                scale =MaxScale;
            }
            // The int cast truncates the result: with baseTitleSize 12, Padding 2 and scale 1.1,
            // (12+2)*1.1 = 15.4 gives 15.
            bodyFontSize =(int)((baseTitleSize+Padding)*scale);
            // A nonzero LayoutMode makes the value font 4 units smaller before scaling. With the
            // numbers above, (12-4+2)*1.1 = 11.
            if(LayoutMode !=0) {
                ValueFontSize =(int)((baseTitleSize-4+Padding)*scale);
            }
            else {
                ValueFontSize =(int)((baseTitleSize+Padding)*scale);
            }
            // Only left and top go through the page conversion, and the result becomes the left
            // and top margin of the container.
            Double pageX=ToPageX(posX);
            Double pageY=ToPageY(top);
            // A single-cell Grid holds a Viewbox. The Viewbox scales the text line to fit the
            // fixed container width and height, whatever the font sizes produce.
            System.Windows.Controls.Grid container=new System.Windows.Controls.Grid();
            container.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            container.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            System.Windows.Controls.Viewbox viewbox=new System.Windows.Controls.Viewbox();
            container.Margin =new System.Windows.Thickness(pageX, pageY, marginRight, marginBottom);
            container.Width =width* widthScale;
            container.Height =height* heightScale;
            container.HorizontalAlignment =System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(viewbox, 0);
            System.Windows.Controls.Grid.SetColumn(viewbox, 0);
            DegreeFormatter formatter=new DegreeFormatter();
            System.Byte sign =0;
            System.Double longitude =0;
            LeoCalc.Astrology astrology=new LeoCalc.Astrology();
            // CallMandi returns both values through out parameters, so the zero starting values
            // above are always replaced. The sign is read as 1-based below, so sign 1 selects
            // SignNames[0].
            astrology.CallMandi(out longitude, out sign);
            System.String text="";
            // ExpandResourceTemplate turns the resource string into an array, and element 14 of it
            // is the label printed first.
            text =AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAstroHeader"), ref Resources)[14];
            // The line is built from four runs in ThemeColor03. The label and sign name use
            // ThemeFontFamily06 at bodyFontSize, and the separator and degree text use
            // ThemeFontFamily21 at ValueFontSize.
            System.Windows.Controls.TextBlock textBlock=new System.Windows.Controls.TextBlock();
            System.Windows.Documents.Run run=new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily06;
            run.Text =text;
            run.FontSize =bodyFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            run =new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily21;
            run.Text = "  : ";
            run.FontSize =ValueFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            run =new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily06;
            // The byte sign minus 1 is an int, and ToInt32 turns it into the array index, so sign
            // 5 reads SignNames[4]. A space is added before the degree run.
            run.Text =SignNames[System.Convert.ToInt32(sign- 1)]+ " ";
            run.FontSize =bodyFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            LeoCalc.Astronomy astronomy=new LeoCalc.Astronomy();
            // FormatDegreeInSign writes its string into text through out. Reusing the variable is
            // harmless because the first run already holds the label string.
            formatter.FormatDegreeInSign(longitude, out text);
            run =new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily21;
            run.Text =text;
            run.FontSize =ValueFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            System.Windows.Controls.StackPanel panel=new System.Windows.Controls.StackPanel();
            panel.HorizontalAlignment =System.Windows.HorizontalAlignment.Center;
            // Weight and style come from ThemeTextStyle06 and are set on the TextBlock, so all
            // four runs share them.
            textBlock.FontWeight =GetFontWeight(Fonts.ThemeTextStyle06);
            textBlock.FontStyle =GetFontStyle(Fonts.ThemeTextStyle06);
            textBlock.HorizontalAlignment =System.Windows.HorizontalAlignment.Center;
            panel.Children.Add(textBlock);
            viewbox.Child =panel;
            container.Children.Add(viewbox);
            // Adding the block to fixedPage is the last step, after the Viewbox and panel are
            // fully built.
            fixedPage.Children.Add(container);
        }
        /// <summary>
        /// This is the same layout and run sequence as AddMandiSection, with the longitude and sign
        /// taken from House_KP.CallFortuna.
        /// </summary>
        private void AddKpSection(System.Double left, System.Double right, System.Double top, System.Double bottom, System.Double width, System.Double height) {
            System.Double posX = left;
            System.Double marginRight=right;
            System.Double marginBottom=bottom;
            BaseOffset =0;
            ComputeScaledLayout(width, height);
            Double scale=ScaleFactor;
            if(ScaleFactor >MaxScale) {
                scale =MaxScale;
            }
            bodyFontSize =(int)((baseTitleSize+Padding)*scale);
            if(LayoutMode !=0) {
                ValueFontSize =(int)((baseTitleSize-4+Padding)*scale);
            }
            else {
                ValueFontSize =(int)((baseTitleSize+Padding)*scale);
            }
            Double pageX=ToPageX(posX);
            Double pageY=ToPageY(top);
            System.Windows.Controls.Grid container=new System.Windows.Controls.Grid();
            container.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            container.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            System.Windows.Controls.Viewbox viewbox=new System.Windows.Controls.Viewbox();
            container.Margin =new System.Windows.Thickness(pageX, pageY, marginRight, marginBottom);
            container.Width =width* widthScale;
            container.Height =height* heightScale;
            container.HorizontalAlignment =System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(viewbox, 0);
            System.Windows.Controls.Grid.SetColumn(viewbox, 0);
            DegreeFormatter formatter=new DegreeFormatter();
            System.Byte sign =0;
            System.Double longitude =0;
            LeoCalc.House_KP houseKp=new LeoCalc.House_KP();
            // CallFortuna fills longitude and sign through out parameters, and the sign is again
            // read as 1-based when SignNames is indexed below.
            houseKp.CallFortuna(out longitude, out sign);
            System.String text="";
            // The label is element 6 of the expanded PrnKPHeader array.
            text =AppSettings.ExpandResourceTemplate(Resources.GetString("PrnKPHeader"), ref Resources)[6];
            System.Windows.Controls.TextBlock textBlock=new System.Windows.Controls.TextBlock();
            System.Windows.Documents.Run run=new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily06;
            run.Text =text;
            run.FontSize =bodyFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            run =new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily21;
            run.Text = "  : ";
            run.FontSize =ValueFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            run =new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily06;
            // Sign 1 maps to SignNames[0], the same as in AddMandiSection.
            run.Text =SignNames[System.Convert.ToInt32(sign- 1)]+ " ";
            run.FontSize =bodyFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            LeoCalc.Astronomy astronomy=new LeoCalc.Astronomy();
            formatter.FormatDegreeInSign(longitude, out text);
            run =new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily21;
            run.Text =text;
            run.FontSize =ValueFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            System.Windows.Controls.StackPanel panel=new System.Windows.Controls.StackPanel();
            panel.HorizontalAlignment =System.Windows.HorizontalAlignment.Center;
            textBlock.FontWeight =GetFontWeight(Fonts.ThemeTextStyle06);
            textBlock.FontStyle =GetFontStyle(Fonts.ThemeTextStyle06);
            textBlock.HorizontalAlignment =System.Windows.HorizontalAlignment.Center;
            panel.Children.Add(textBlock);
            viewbox.Child =panel;
            container.Children.Add(viewbox);
            fixedPage.Children.Add(container);
        }
        /// <summary>
        /// This has the same layout as the two methods above, with the value from
        /// Astrology.CallGulika and the label from element 1 of AstroUpagrahaNm.
        /// </summary>
        private void AddUpagrahaSection(System.Double left, System.Double right, System.Double top, System.Double bottom, System.Double width, System.Double height) {
            System.Double posX = left;
            System.Double marginRight=right;
            System.Double marginBottom=bottom;
            BaseOffset =0;
            ComputeScaledLayout(width, height);
            Double scale=ScaleFactor;
            if(ScaleFactor >MaxScale) {
                scale =MaxScale;
            }
            bodyFontSize =(int)((baseTitleSize+Padding)*scale);
            if(LayoutMode !=0) {
                ValueFontSize =(int)((baseTitleSize-4+Padding)*scale);
            }
            else {
                ValueFontSize =(int)((baseTitleSize+Padding)*scale);
            }
            Double pageX=ToPageX(posX);
            Double pageY=ToPageY(top);
            System.Windows.Controls.Grid container=new System.Windows.Controls.Grid();
            container.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            container.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            System.Windows.Controls.Viewbox viewbox=new System.Windows.Controls.Viewbox();
            container.Margin =new System.Windows.Thickness(pageX, pageY, marginRight, marginBottom);
            container.Width =width* widthScale;
            container.Height =height* heightScale;
            container.HorizontalAlignment =System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(viewbox, 0);
            System.Windows.Controls.Grid.SetColumn(viewbox, 0);
            DegreeFormatter formatter=new DegreeFormatter();
            System.Byte sign =0;
            System.Double longitude =0;
            LeoCalc.Astrology astrology=new LeoCalc.Astrology();
            // CallGulika returns the longitude and sign through out parameters, and only these two
            // values differ from the other one-line sections.
            astrology.CallGulika(out longitude, out sign);
            System.String text="";
            text =AppSettings.ExpandResourceTemplate(Resources.GetString("AstroUpagrahaNm"), ref Resources)[1];
            System.Windows.Controls.TextBlock textBlock=new System.Windows.Controls.TextBlock();
            System.Windows.Documents.Run run=new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily06;
            run.Text =text;
            run.FontSize =bodyFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            run =new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily21;
            run.Text = "  : ";
            run.FontSize =ValueFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            run =new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily06;
            // Unlike the two methods above, sign indexes SignNames directly, so this sign is read
            // as 0-based: sign 0 selects SignNames[0].
            run.Text =SignNames[System.Convert.ToInt32(sign)]+ " ";
            run.FontSize =bodyFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            LeoCalc.Astronomy astronomy=new LeoCalc.Astronomy();
            formatter.FormatDegreeInSign(longitude, out text);
            run =new System.Windows.Documents.Run();
            run.FontFamily =Fonts.ThemeFontFamily21;
            run.Text =text;
            run.FontSize =ValueFontSize;
            run.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            textBlock.Inlines.Add(run);
            System.Windows.Controls.StackPanel panel=new System.Windows.Controls.StackPanel();
            panel.HorizontalAlignment =System.Windows.HorizontalAlignment.Center;
            textBlock.FontWeight =GetFontWeight(Fonts.ThemeTextStyle06);
            textBlock.FontStyle =GetFontStyle(Fonts.ThemeTextStyle06);
            textBlock.HorizontalAlignment =System.Windows.HorizontalAlignment.Center;
            panel.Children.Add(textBlock);
            viewbox.Child =panel;
            container.Children.Add(viewbox);
            fixedPage.Children.Add(container);
        }
        /// <summary>
        /// Builds a strength table inside the same kind of margin-placed container. Row 0 is added
        /// empty, the headers go in row 1, and the nine ranked entries fill rows 2 to 10.
        /// </summary>
        private void AddRatnaSection(System.Double left, System.Double right, System.Double top, System.Double bottom, System.Double width, System.Double height) {
            System.Double posX = left;
            System.Double marginRight=right;
            System.Double marginBottom=bottom;
            BaseOffset =0;
            ComputeScaledLayout(width, height);
            Double pageX=ToPageX(posX);
            Double pageY=ToPageY(top);
            Double scale=ScaleFactor;
            if(ScaleFactor >MaxScale) {
                scale =MaxScale;
            }
            // Five font sizes come from separate base fields. All use the capped scale and
            // truncate like the one-line sections.
            bodyFontSize =(int)((BaseBodyFontSize+Padding)*scale);
            HeaderFontSize =(int)((BaseHeaderFontSize+Padding)*scale);
            LabelFontSize =(int)((labelBaseSize+Padding)*scale);
            TitleFontSize =(int)((BaseNoteSize+Padding)*scale);
            ValueFontSize =(int)((valueBaseSize+Padding)*scale);
            // The column widths use the uncapped ScaleFactor, unlike the fonts. ScaleFactor 2
            // gives columns of 140, 80, 80 and 600.
            System.Windows.Controls.Grid table=new System.Windows.Controls.Grid();
            table.Width =width* widthScale;
            table.Height =height* heightScale;
            System.Windows.Controls.ColumnDefinition column=new System.Windows.Controls.ColumnDefinition();
            column.Width =new System.Windows.GridLength(70.0* ScaleFactor);
            table.ColumnDefinitions.Add(column);
            column =new System.Windows.Controls.ColumnDefinition();
            column.Width =new System.Windows.GridLength(40.0* ScaleFactor);
            table.ColumnDefinitions.Add(column);
            column =new System.Windows.Controls.ColumnDefinition();
            column.Width =new System.Windows.GridLength(40.0* ScaleFactor);
            table.ColumnDefinitions.Add(column);
            column =new System.Windows.Controls.ColumnDefinition();
            column.Width =new System.Windows.GridLength(300.0* ScaleFactor);
            table.ColumnDefinitions.Add(column);
            System.Windows.Controls.TextBlock cell;
            // Row starts at -1 so that the first increment points at row 0. Each later
            // RowDefinition is added in the same step as its increment, which keeps row equal to
            // the last row index.
            System.Int32 row =-1;
            table.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row =row+ 1;
            System.Windows.Controls.StackPanel panel=new System.Windows.Controls.StackPanel();
            panel.Orientation =System.Windows.Controls.Orientation.Vertical;
            panel.HorizontalAlignment =System.Windows.HorizontalAlignment.Center;
            System.Windows.Controls.Grid container=new System.Windows.Controls.Grid();
            container.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            container.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            System.Windows.Controls.Viewbox viewbox=new System.Windows.Controls.Viewbox();
            container.Margin =new System.Windows.Thickness(pageX, pageY, marginRight, marginBottom);
            container.Width =width* widthScale;
            container.Height =height* heightScale;
            container.HorizontalAlignment =System.Windows.HorizontalAlignment.Stretch;
            System.Windows.Controls.Grid.SetRow(viewbox, 0);
            System.Windows.Controls.Grid.SetColumn(viewbox, 0);
            // Stretch.Fill stretches the table on each axis separately to fill the container. The
            // one-line sections use the Viewbox default, which keeps the aspect ratio.
            viewbox.HorizontalAlignment =System.Windows.HorizontalAlignment.Left;
            viewbox.Stretch =System.Windows.Media.Stretch.Fill;
            // badAreaNames is local, but FavStoneNames and columnHeaders are fields, so each call
            // overwrites them.
            System.String[] badAreaNames=AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstRatnaBadAreaNm"), ref Resources);
            FavStoneNames =AppSettings.ExpandResourceTemplate(Resources.GetString("AstroAstFavStoneNm"), ref Resources);
            // The four headers come from three resource arrays, and each element is read from a
            // fresh expansion of its resource.
            columnHeaders =new System.String[]{AppSettings.ExpandResourceTemplate(Resources.GetString("PrnRatnaVicharStr"), ref Resources)[1],AppSettings.ExpandResourceTemplate(Resources.GetString("tLatDistSpeed"), ref Resources)[0],AppSettings.ExpandResourceTemplate(Resources.GetString("PrnRatnaVicharStr"), ref Resources)[3],AppSettings.ExpandResourceTemplate(Resources.GetString("tSadesati"), ref Resources)[5]};
            System.Byte[][] gemAreas=null;
            System.Int32[] strengths=null;
            LeoCalc.Remedies remedies=new LeoCalc.Remedies();
            // Both arrays start null and are filled by GemStrength. strengths has one entry per
            // planet, and gemAreas holds area codes per planet, of which three slots are read
            // below.
            remedies.GemStrength(ref gemAreas, ref strengths);
            table.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            row =row+ 1;
            // This loop places the first three headers only. Columns 0 and 1 are left-aligned with
            // labelIndent, and column 2 is right-aligned to line up with the right-aligned
            // percentages below it.
            for (System.Int32 i=0; i <columnHeaders.Length- 1; i++) {
                cell =new System.Windows.Controls.TextBlock();
                cell.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                cell.FontSize =HeaderFontSize;
                cell.FontFamily =Fonts.ThemeFontFamily08;
                cell.FontWeight =GetFontWeight(Fonts.ThemeTextStyle08);
                cell.FontStyle =GetFontStyle(Fonts.ThemeTextStyle08);
                System.Windows.Controls.Grid.SetRow(cell, row);
                System.Windows.Controls.Grid.SetColumn(cell, i);
                if(i <2) {
                    cell.HorizontalAlignment =System.Windows.HorizontalAlignment.Left;
                    cell.Margin =new System.Windows.Thickness(labelIndent, 0.0, 0.0, 0.0);
                }
                else {
                    cell.HorizontalAlignment =System.Windows.HorizontalAlignment.Right;
                }
                cell.VerticalAlignment =System.Windows.VerticalAlignment.Center;
                cell.Text =columnHeaders[i];
                table.Children.Add(cell);
            }
            // The fourth header is placed separately so it can take an extra 20-unit indent over
            // the wider areas column.
            cell =new System.Windows.Controls.TextBlock();
            cell.Foreground =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            cell.FontSize =HeaderFontSize;
            cell.FontFamily =Fonts.ThemeFontFamily08;
            cell.FontWeight =GetFontWeight(Fonts.ThemeTextStyle08);
            cell.FontStyle =GetFontStyle(Fonts.ThemeTextStyle08);
            System.Windows.Controls.Grid.SetRow(cell, row);
            System.Windows.Controls.Grid.SetColumn(cell, 3);
            cell.HorizontalAlignment =System.Windows.HorizontalAlignment.Left;
            cell.Margin =new System.Windows.Thickness(labelIndent+ 20.0, 0.0, 0.0, 0.0);
            cell.VerticalAlignment =System.Windows.VerticalAlignment.Center;
            cell.Text =columnHeaders[3];
            table.Children.Add(cell);
            // This is a selection ranking. Each pass finds the highest strength among planets not
            // yet ranked and stores it under the next rank, with the planet number kept 1-based.
            // Because the comparison is strict, the lower index wins a tie: strengths {40, 80, 80}
            // rank planet 2, then planet 3, then planet 1.
            System.Collections.Hashtable rankedStrengths=new System.Collections.Hashtable();
            System.Collections.Hashtable rankedPlanets=new System.Collections.Hashtable();
            System.Int32 rank =0;
            System.Int32 bestPlanet =0;
            // Starting at -1 lets a strength of 0 be ranked, while a negative strength never beats
            // it and is never ranked.
            System.Int32 bestStrength =-1;
            System.Boolean found =false;
            while (true) {
                found =false;
                for (System.Int32 i=0; i <strengths.Length; i++) {
                    if(bestStrength <strengths[i] && !rankedPlanets.ContainsValue(i+ 1)) {
                        bestStrength =strengths[i];
                        bestPlanet =i+ 1;
                        found =true;
                    }
                }
                // The loop ends on the first pass that finds no unranked planet above -1.
                if(!found) {
                    break;
                }
                else {
                    rankedStrengths.Add(rank, bestStrength);
                    rankedPlanets.Add(rank, bestPlanet);
                    rank =rank+ 1;
                    // Resetting to -1 makes the next pass compare only against planets that are
                    // still unranked.
                    bestStrength =-1;
                }
            }
            System.String areas="";
            // Index runs over ranks 0 to 8, so the nine highest strengths are printed in
            // descending order.
            for (System.Int32 index=0; index < 9; index++) {
                System.Windows.Media.Brush brush=null;
                table.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
                row =row+ 1;
                // There are four colour bands: 75 or more uses ThemeColorsA[4], 50 to 74 uses [6],
                // 25 to 49 uses [0], and below 25 uses [3]. A strength of 60 gives [6], and all
                // four cells of the row share that brush.
                if(System.Convert.ToInt32(rankedStrengths[index])>= 75) {
                    brush =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColorsA[4]);
                }
                else if(System.Convert.ToInt32(rankedStrengths[index])>= 50) {
                    brush =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColorsA[6]);
                }
                else if(System.Convert.ToInt32(rankedStrengths[index])>= 25) {
                    brush =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColorsA[0]);
                }
                else {
                    brush =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColorsA[3]);
                }
                cell =new System.Windows.Controls.TextBlock();
                cell.Foreground =brush;
                cell.FontSize =bodyFontSize;
                cell.FontFamily =Fonts.ThemeFontFamily05;
                cell.FontWeight =GetFontWeight(Fonts.ThemeTextStyle05);
                cell.FontStyle =GetFontStyle(Fonts.ThemeTextStyle05);
                System.Windows.Controls.Grid.SetRow(cell, row);
                System.Windows.Controls.Grid.SetColumn(cell, 0);
                cell.HorizontalAlignment =System.Windows.HorizontalAlignment.Left;
                cell.Margin =new System.Windows.Thickness(labelIndent, 0.0, 0.0, 0.0);
                cell.VerticalAlignment =System.Windows.VerticalAlignment.Center;
                // FavStoneNames is indexed by planet number minus 1, so planet 1 reads
                // FavStoneNames[0].
                cell.Text =FavStoneNames[System.Convert.ToInt32(rankedPlanets[index])- 1];
                table.Children.Add(cell);
                cell =new System.Windows.Controls.TextBlock();
                cell.Foreground =brush;
                cell.FontSize =bodyFontSize;
                cell.FontFamily =Fonts.ThemeFontFamily05;
                cell.FontWeight =GetFontWeight(Fonts.ThemeTextStyle05);
                cell.FontStyle =GetFontStyle(Fonts.ThemeTextStyle05);
                System.Windows.Controls.Grid.SetRow(cell, row);
                System.Windows.Controls.Grid.SetColumn(cell, 1);
                cell.HorizontalAlignment =System.Windows.HorizontalAlignment.Left;
                cell.Margin =new System.Windows.Thickness(labelIndent, 0.0, 0.0, 0.0);
                cell.VerticalAlignment =System.Windows.VerticalAlignment.Center;
                // planetNames2 is indexed by the 1-based planet number itself, so this column
                // never reads its slot 0.
                cell.Text =planetNames2[System.Convert.ToInt32(rankedPlanets[index])];
                table.Children.Add(cell);
                cell =new System.Windows.Controls.TextBlock();
                cell.Foreground =brush;
                cell.FontSize =ValueFontSize;
                cell.FontFamily =Fonts.ThemeFontFamily21;
                cell.FontWeight =GetFontWeight(Fonts.ThemeTextStyle05);
                cell.FontStyle =GetFontStyle(Fonts.ThemeTextStyle05);
                System.Windows.Controls.Grid.SetRow(cell, row);
                System.Windows.Controls.Grid.SetColumn(cell, 2);
                cell.VerticalAlignment =System.Windows.VerticalAlignment.Center;
                cell.Margin =new System.Windows.Thickness(0.0, 0.0, 5.0, 0.0);
                cell.HorizontalAlignment =System.Windows.HorizontalAlignment.Right;
                // The boxed strength is written with a percent sign, so 80 prints as "80%".
                cell.Text =rankedStrengths[index].ToString()+ "%";
                table.Children.Add(cell);
                areas =string.Empty;
                // Each planet has up to three area codes. A code of 0 is skipped, and any other
                // code indexes the name array directly. The cut-off of 50 matches the second
                // colour band: 50 or more reads FavorableAreaNames, and lower strengths read
                // badAreaNames.
                for (System.Byte slot=0; slot < 3; slot++) {
                    if(gemAreas[System.Convert.ToInt32(rankedPlanets[index])- 1][slot]> 0) {
                        if(System.Convert.ToInt32(rankedStrengths[index])>= 50) {
                            areas +=FavorableAreaNames[gemAreas[System.Convert.ToInt32(rankedPlanets[index])- 1][slot]];
                            // Each name is followed by Separator and a space, so the string always
                            // ends with that pair when any name was added.
                            areas =areas+ Separator+ " ";
                        }
                        else {
                            areas +=badAreaNames[gemAreas[System.Convert.ToInt32(rankedPlanets[index])- 1][slot]];
                            areas =areas+ Separator+ " ";
                        }
                    }
                }
                // This drops the last two characters, which for a one-character Separator is the
                // trailing pair. With a comma, "A, B, " becomes "A, B". An empty string, or one of
                // two characters or fewer, is left unchanged.
                if(areas.Length >2) {
                    areas =areas.Substring(0, areas.Length- 2);
                }
                cell =new System.Windows.Controls.TextBlock();
                cell.Foreground =brush;
                cell.FontSize =bodyFontSize;
                cell.FontFamily =Fonts.ThemeFontFamily05;
                cell.FontWeight =GetFontWeight(Fonts.ThemeTextStyle05);
                cell.FontStyle =GetFontStyle(Fonts.ThemeTextStyle05);
                System.Windows.Controls.Grid.SetRow(cell, row);
                System.Windows.Controls.Grid.SetColumn(cell, 3);
                cell.VerticalAlignment =System.Windows.VerticalAlignment.Center;
                cell.Margin =new System.Windows.Thickness(2.0, 0.0, 0.0, 0.0);
                cell.HorizontalAlignment =System.Windows.HorizontalAlignment.Left;
                cell.Text =areas;
                table.Children.Add(cell);
            }
            // The Border always wraps the table. Its thickness, brush and corner radius are set
            // only when ShowBorder is true.
            System.Windows.Controls.Border border=new System.Windows.Controls.Border();
            if(ShowBorder) {
                border.BorderThickness =new System.Windows.Thickness(1.0, 1.0, 1.0, 1.0);
                border.BorderBrush =new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                border.CornerRadius =new System.Windows.CornerRadius(BorderCornerRadius);
            }
            // The three helpers get the table by ref after all rows exist. row is then 10, the
            // last data row index, and columnCount + 1 is passed as 5.
            int columnCount=4;
            AddVerticalLines(ref table, new int[]{1}, columnCount+ 1, 1);
            AddDividers(ref table, 2, columnCount+ 1, row);
            AddMarkers(ref table, 2, new int[]{1,3}, 4);
            // The nesting is table, then border, then viewbox, then container, and the container
            // is added to fixedPage last.
            border.Child =table;
            viewbox.Child =border;
            container.Children.Add(viewbox);
            fixedPage.Children.Add(container);
        }
    }
}
