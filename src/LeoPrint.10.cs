/*
 * Builds the printable horary result page as a WPF element tree and adds it to fixedPage.
 * BuildHoraryPrintLayout sizes fonts and columns from the printer dimensions and copies the
 * selected question, houses and planets into GlobalFunction.ActiveSet. It then calls
 * Horary.CallHoraryDetailed once and turns the returned arrays into rows of a three-column Grid.
 * RowID counts rows as they are appended, and every placed cell and every closing line or divider
 * call depends on that running count. The finished grid is wrapped in a Border, a Viewbox and an
 * outer margin grid before it joins the page.
 */
using System;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using LeoCalc;

namespace SolvoTix
{
    public sealed partial class LeoPrint
    {
        // ----------------------------------- Basic Horary Print ---------------------------
        private void BuildHoraryPrintLayout(
                                         double Printer_Margin_Left,         // Margin Left of Printing Result
                                         double Printer_Margin_Right,        // Margin Right of Printing Result
                                         double Printer_Margin_Top,          // Margin Top of Printing Result
                                         double Printer_Margin_Bottom,       // Margin Bottom of Printing Result
                                         double Printer_Width,               // Width of Printing Result
                                         double Printer_Height)              // Height of Printing Result
        {
            // The right and bottom margins are copied here and go into the outer Thickness
            // unchanged. Only the left and top values are passed through ToPageX and ToPageY
            // below, so the four sides are not converted the same way.
            double Margin_Left = Printer_Margin_Left;
            double Margin_Right = Printer_Margin_Right;
            double Margin_Bottom = Printer_Margin_Bottom;

            // BaseOffset is overwritten with zero on every build, so a value left by an earlier
            // page cannot carry into this layout. The reset happens before ComputeScaledLayout and
            // the ToPageX and ToPageY conversions that follow it.
            BaseOffset = 0;
            // ComputeScaledLayout is called with the raw printer size before ScaleFactor,
            // widthScale and heightScale are read below. Whatever those fields hold after this
            // call drives every font size, column width and grid size on the page, so the call
            // must stay ahead of those reads.
            ComputeScaledLayout(Printer_Width, Printer_Height);

            // The left and top margins are mapped through ToPageX and ToPageY before use. They end
            // up in the outer BorderGrid margin together with the raw right and bottom values.
            double MarginLeft = ToPageX(Margin_Left);
            double MarginTop = ToPageY(Printer_Margin_Top);
            double ScaleResult;

            // ScaleResult is ScaleFactor capped at MaxScale. Example: ScaleFactor 1.6 with
            // MaxScale 1.4 gives 1.4, while ScaleFactor 0.8 stays 0.8. Only the font sizes use the
            // capped value. The column widths further down multiply by ScaleFactor directly, so on
            // large pages the columns keep widening after the text has stopped growing.
            if (ScaleFactor > MaxScale)
            {
                ScaleResult = MaxScale;
            }
            else
            {
                ScaleResult = ScaleFactor;
            }

            // Each font size adds Padding to its own base and multiplies by ScaleResult. The cast
            // to int truncates rather than rounds. Example: a base of 11 with Padding 1 and
            // ScaleResult 1.3 gives 15.6, which is stored as 15. bodyFontSize comes from
            // BaseBodyFontSize and is used by the value text cells. BodyFontSize, set below from
            // BaseFontSize, is a separate field that only the footer percentage runs use.
            bodyFontSize = (int)((BaseBodyFontSize + Padding) * ScaleResult);
            HeaderFontSize = (int)((BaseHeaderFontSize + Padding) * ScaleResult);
            LabelFontSize = (int)((labelBaseSize + Padding) * ScaleResult);
            TitleFontSize = (int)((baseTitleSize + Padding) * ScaleResult);
            ValueFontSize = (int)((valueBaseSize + Padding) * ScaleResult);
            // FooterFontSize and BodyFontSize start from the same base, BaseFontSize. The footer
            // label runs use FooterFontSize and the footer value runs use BodyFontSize, so the two
            // parts of each footer line match unless the layout mode adjustment below applies.
            FooterFontSize = (int)((BaseFontSize + Padding) * ScaleResult);
            BodyFontSize = (int)((BaseFontSize + Padding) * ScaleResult);

            // Any LayoutMode other than 0 shrinks the footer value font by taking 3 off
            // BaseFontSize before scaling. Example: BaseFontSize 12, Padding 0 and ScaleResult 1
            // give 12 in mode 0 and 9 in every other mode. FooterFontSize keeps the full base in
            // all modes.
            if (LayoutMode != 0)
            {
                BodyFontSize = (int)((BaseFontSize - 3 + Padding) * ScaleResult);
            }

            // DocumentPageView is the content grid that receives every text cell. Its three
            // columns are fixed here, while its rows are appended one at a time as each section is
            // built.
            Grid DocumentPageView = new Grid();

            // The content grid is sized to the printer size times widthScale and heightScale.
            // BorderGrid below gets the same product, so the inner and outer grids start at the
            // same size.
            DocumentPageView.Width = Printer_Width * widthScale;
            DocumentPageView.Height = Printer_Height * heightScale;

            ColumnDefinition myColumnDef = new ColumnDefinition();

            // Three columns are created, 170, 250 and 40 units wide before scaling. Column 0 holds
            // the labels, column 1 the text values and column 2 the two-decimal numbers. Example:
            // with ScaleFactor 1.5 the widths become 255, 375 and 60. Cells that span columns 1
            // and 2 share the last two widths.
            myColumnDef.Width = new GridLength(170f * ScaleFactor);
            DocumentPageView.ColumnDefinitions.Add(myColumnDef);
            myColumnDef = new ColumnDefinition();
            myColumnDef.Width = new GridLength(250f * ScaleFactor);

            DocumentPageView.ColumnDefinitions.Add(myColumnDef);
            myColumnDef = new ColumnDefinition();
            myColumnDef.Width = new GridLength(40f * ScaleFactor);

            DocumentPageView.ColumnDefinitions.Add(myColumnDef);

            TextBlock myTextBlock;
            // RowID starts at -1 and is incremented right after each RowDefinitions.Add, so it
            // always holds the index of the row just added. Every Grid.SetRow below uses it, and
            // the line and divider calls at the end derive their row positions from its final
            // value. A row added without the matching increment would shift every later cell and
            // line.
            int RowID = -1;

            // BorderGrid is the outer grid that carries the page margins and holds the Viewbox. It
            // is the only element this method adds to fixedPage.
            Grid BorderGrid = new Grid();

            // BorderGrid gets exactly one row and one column, so its single cell holds the
            // Viewbox.
            BorderGrid.RowDefinitions.Add(new RowDefinition());
            BorderGrid.ColumnDefinitions.Add(new ColumnDefinition());

            Viewbox myViewbox = new Viewbox();
            
            // The margin combines the converted left and top values with the unconverted right and
            // bottom values.
            BorderGrid.Margin = new Thickness(MarginLeft, MarginTop, Margin_Right, Margin_Bottom);
            // In WPF the margin lies outside Width and Height, so the grid keeps the scaled
            // printer size and the margins are added around it.
            BorderGrid.Width = Printer_Width * widthScale;
            BorderGrid.Height = Printer_Height * heightScale;
            BorderGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            // The Viewbox sits in the single cell of BorderGrid. With Stretch.Fill it scales its
            // child to fill the available space in both directions without keeping the aspect
            // ratio, so the content grid is stretched to whatever area the outer grid gives it.
            Grid.SetRow(myViewbox, 0);
            Grid.SetColumn(myViewbox, 0);
            myViewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myViewbox.Stretch = Stretch.Fill;

            // ------------  Title  -----------------
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            // The title takes two rows, 0 and 1. After these two adds RowID is 1, and the question
            // goes into row 2.
            RowID = RowID + 1;
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            RowID = RowID + 1;

            // columnHeaders is filled from the PrnHoraryStr resource template. The header loop
            // further down reads indexes 0, 1 and 2, so the expanded array must hold at least
            // three entries.
            columnHeaders = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnHoraryStr"), ref Resources);
            // The title text comes from GlobalFunction.GetTable_Header for the Horary table in the
            // current LayoutMode. It is placed in one cell that spans both title rows and all
            // three columns.
            string Date_Time_Location = GlobalFunction.GetTable_Header("Horary", LayoutMode, 0);
            // AppSettings.LoadWebThemeStyle is called before the first brush is created from
            // AppSettings.WebTheme. Every theme colour read in this method happens after this
            // call.
            AppSettings.LoadWebThemeStyle();

            myTextBlock = new TextBlock();

            // Font Family
            myTextBlock.FontFamily = Fonts.ThemeFontFamily06;
            // Font Size
            myTextBlock.FontSize = TitleFontSize;
            // Font Weight (Bold, Normal)
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle06);
            // Font Style (Italic, Normal)
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle06);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // Row 0 with a row span of two and column 0 with a column span of three let the title
            // cover the whole top band. It is centred in both directions within that band.
            Grid.SetRow(myTextBlock, 0); Grid.SetRowSpan(myTextBlock, 2);
            Grid.SetColumn(myTextBlock, 0); Grid.SetColumnSpan(myTextBlock, 3);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Text = Date_Time_Location;
            DocumentPageView.Children.Add(myTextBlock);

            // The selected horary inputs are copied from this class's fields into
            // GlobalFunction.ActiveSet before the calculation runs. The question text, the
            // HoraryHouse array and the HoraryPlanet array are read back from ActiveSet later in
            // this method, so this copy must come before those reads.
            GlobalFunction.ActiveSet.HoraryCategoryNo = copyCount;
            GlobalFunction.ActiveSet.HoraryQuestionNo = pagesPerSheet;
            GlobalFunction.ActiveSet.HoraryQuestion = titleText;
            GlobalFunction.ActiveSet.HoraryHouse = null;
            // HoraryHouse and HoraryPlanet hold the selected house and planet codes. Only the
            // first three house entries and the first two planet entries are read below. A zero
            // entry means the slot is not selected, and only non-zero slots produce list text or a
            // result block.
            GlobalFunction.ActiveSet.HoraryHouse = backgroundBytes;
            GlobalFunction.ActiveSet.HoraryPlanet = null;
            GlobalFunction.ActiveSet.HoraryPlanet = templateBytes;

            // Output_Label_DBHoroscope2 and Output_Label_DBHoroscope1 are label tables expanded
            // from resource templates. The result rows index them with codes from the calculation
            // output, so their lengths must cover every code that can come back.
            // Output_Label_DBHoroscope1[3] is the text shown for an empty visit list, and
            // Output_Label_DBHoroscope2[9] is the fixed word placed between the house and the last
            // label in every dispositor line.
            Output_Label_DBHoroscope2 = AppSettings.ExpandResourceTemplate(Resources.GetString("DBHorary2"), ref Resources);
            Output_Label_DBHoroscope1 = AppSettings.ExpandResourceTemplate(Resources.GetString("DBHorary1"), ref Resources);

            // These arrays are passed as out arguments below, so CallHoraryDetailed supplies the
            // arrays that are actually read. The DATA arrays are read as fixed-slot records and
            // the LIST arrays as zero-terminated lists of planet codes.
            UInt16[] OUTPUT_HORARY_MEMBERDATA1 = new UInt16[9];
            UInt16[] OUTPUT_HORARY_MEMBERLIST1 = new UInt16[9];
            UInt16[] OUTPUT_HORARY_MEMBERLIST2 = new UInt16[9];
            UInt16[] OUTPUT_HORARY_MEMBERDATA2 = new UInt16[9];
            UInt16[] OUTPUT_HORARY_MEMBERLIST3 = new UInt16[9];
            UInt16[] OUTPUT_HORARY_HOUSEDATA1 = new UInt16[9];
            UInt16[] OUTPUT_HORARY_HOUSELIST1A = new UInt16[9];
            UInt16[] OUTPUT_HORARY_HOUSELIST1B = new UInt16[9];
            UInt16[] OUTPUT_HORARY_HOUSEDATA2 = new UInt16[9];
            UInt16[] OUTPUT_HORARY_HOUSELIST2A = new UInt16[9];
            UInt16[] OUTPUT_HORARY_HOUSELIST2B = new UInt16[9];
            UInt16[] OUTPUT_HORARY_HOUSEDATA3 = new UInt16[9];
            UInt16[] OUTPUT_HORARY_HOUSELIST3A = new UInt16[9];
            UInt16[] OUTPUT_HORARY_HOUSELIST3B = new UInt16[9];
            UInt16[] OUTPUT_HORARY_PLANETDATA1 = new UInt16[9];
            UInt16[] OUTPUT_HORARY_PLANETLIST1 = new UInt16[9];
            UInt16[] OUTPUT_HORARY_PLANETDATA2 = new UInt16[9];
            UInt16[] OUTPUT_HORARY_PLANETLIST2 = new UInt16[9];

            // HoraryObjectDegree supplies one value per number cell, 25 in all. Indexes 0 to 3
            // belong to the first member rows, 4 to 6 to the second member, 7 to 18 to the three
            // house blocks at four each, and 19 to 24 to the two planet blocks at three each. An
            // index is printed only when its block is printed, so unselected houses or planets
            // leave their values off the page.
            double[] HoraryObjectDegree = new double[25];
            // MooPer and phange are printed in the two footer lines as percentages with two
            // decimals.
            double MooPer;
            double phange;

            Horary Return_Horary = new Horary();
            string Date1;

            // A single call computes every figure the page shows, with LayoutMode as its last
            // argument. Nothing after it recalculates; the rest of the method only formats and
            // places what this call returned.
            Return_Horary.CallHoraryDetailed(out MooPer,
                                             out phange,
                                             out HoraryObjectDegree,
                                             out OUTPUT_HORARY_MEMBERDATA1, out OUTPUT_HORARY_MEMBERLIST1, out OUTPUT_HORARY_MEMBERLIST2, out OUTPUT_HORARY_MEMBERDATA2, out OUTPUT_HORARY_MEMBERLIST3,
                                             out OUTPUT_HORARY_HOUSEDATA1, out OUTPUT_HORARY_HOUSELIST1A, out OUTPUT_HORARY_HOUSELIST1B,
                                             out OUTPUT_HORARY_HOUSEDATA2, out OUTPUT_HORARY_HOUSELIST2A, out OUTPUT_HORARY_HOUSELIST2B,
                                             out OUTPUT_HORARY_HOUSEDATA3, out OUTPUT_HORARY_HOUSELIST3A, out OUTPUT_HORARY_HOUSELIST3B,
                                             out OUTPUT_HORARY_PLANETDATA1, out OUTPUT_HORARY_PLANETLIST1,
                                             out OUTPUT_HORARY_PLANETDATA2, out OUTPUT_HORARY_PLANETLIST2,
                                             out Date1, LayoutMode);

            // i1 is a byte loop counter shared by every visit-list loop below. Each of those loops
            // resets it to 0 in its own header.
            byte i1;
            String str = "";
            String Result_Str = "";

            // DetailTexts holds the row labels from the lHoraryResult resource. Indexes 0 to 14
            // are read in this method, so the expanded array must have at least 15 entries.
            DetailTexts = AppSettings.ExpandResourceTemplate(Resources.GetString("lHoraryResult"), ref Resources);

            // ------------  Question  -------------
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            // Row 2 holds the question. The label DetailTexts[0] goes in column 0 and the question
            // text spans columns 1 and 2.
            RowID = RowID + 1;
            myTextBlock = new TextBlock();

            // Font Family
            myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
            // Font Size
            myTextBlock.FontSize = LabelFontSize;
            // Font Weight (Bold, Normal)
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            // Font Style (Italic, Normal)
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            // Every left-aligned label and value cell uses labelIndent as its left margin.
            // Changing that field moves all of that text by the same amount.
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            // Labels in column 0 use font set 03 at LabelFontSize in ThemeColor05. Values use font
            // set 05 at bodyFontSize in ThemeColor10. This pairing repeats for every result row on
            // the page.
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0);
            myTextBlock.Text = DetailTexts[0];
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();

            // Font Family
            myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
            // Font Size
            myTextBlock.FontSize = bodyFontSize;
            // Font Weight (Bold, Normal)
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            // Font Style (Italic, Normal)
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 1); Grid.SetColumnSpan(myTextBlock, 2);
            // The question is read back from ActiveSet, where titleText was stored above. Like
            // every value cell on the page, it is prefixed with TimeSeparator and a space.
            myTextBlock.Text = TimeSeparator + " " + GlobalFunction.ActiveSet.HoraryQuestion;
            DocumentPageView.Children.Add(myTextBlock);

            // ------------  Horary Houses  -------------
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            // Row 3 lists the selected houses by name, under the label DetailTexts[1].
            RowID = RowID + 1;

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
            myTextBlock.FontSize = LabelFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0);
            myTextBlock.Text = DetailTexts[1];

            DocumentPageView.Children.Add(myTextBlock);

            String HorHouse_Str = "";
            // The house list is built from the first three codes in HoraryHouse. Each non-zero
            // code c prints OUTPUT_HOUSENAME[c - 1], so house codes are 1-based, and a code of 0
            // is skipped. For slots 0 and 1 a Separator and a space follow the name when the array
            // has more than two entries. Example: codes {3, 7, 10} give OUTPUT_HOUSENAME[2],
            // Separator, OUTPUT_HOUSENAME[6], Separator, OUTPUT_HOUSENAME[9].
            for (int i = 0; i < 3; i++)
            {
                // The length test comes first, and because && short-circuits, a shorter array ends
                // the check before the slot is indexed.
                if ((GlobalFunction.ActiveSet.HoraryHouse.Length > i) && (GlobalFunction.ActiveSet.HoraryHouse[i] != 0))
                {
                    HorHouse_Str = HorHouse_Str + OUTPUT_HOUSENAME[GlobalFunction.ActiveSet.HoraryHouse[i] - 1];
                    if ((i < 2) && (GlobalFunction.ActiveSet.HoraryHouse.Length > 2))
                    {
                        HorHouse_Str = HorHouse_Str + Separator + " ";
                    }
                }
            }

            myTextBlock = new TextBlock();

            // Font Family
            myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
            // Font Size
            myTextBlock.FontSize = bodyFontSize;
            // Font Weight (Bold, Normal)
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            // Font Style (Italic, Normal)
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 1); Grid.SetColumnSpan(myTextBlock, 2);
            // The house list spans columns 1 and 2, because this row has no number value for
            // column 2.
            myTextBlock.Text = TimeSeparator + " " + HorHouse_Str;
            DocumentPageView.Children.Add(myTextBlock);

            // ------------  Horary Planets  -------------
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            // Row 4 lists the selected planets, under the label DetailTexts[2].
            RowID = RowID + 1;

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
            myTextBlock.FontSize = LabelFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0);
            myTextBlock.Text = DetailTexts[2];
            DocumentPageView.Children.Add(myTextBlock);

            String HorPlanet_Str = "";
            // The planet list is built from the first two codes in HoraryPlanet. Unlike the house
            // codes, a planet code indexes planetNames2 directly with no -1, and a code of 0 is
            // skipped. A Separator and a space follow the first name. Example: codes {4, 6} give
            // planetNames2[4], Separator, a space, then planetNames2[6].
            for (int i = 0; i < 2; i++)
            {
                // As in the house loop, the length check runs before the index is read, so an
                // array with one element stops after its first slot.
                if ((GlobalFunction.ActiveSet.HoraryPlanet.Length > i) && (GlobalFunction.ActiveSet.HoraryPlanet[i] != 0))
                {
                    HorPlanet_Str = HorPlanet_Str + planetNames2[GlobalFunction.ActiveSet.HoraryPlanet[i]];
                    if (i < 1)
                    {
                        HorPlanet_Str = HorPlanet_Str + Separator + " ";
                    }
                }
            }

            myTextBlock = new TextBlock();

            // Font Family
            myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
            // Font Size
            myTextBlock.FontSize = bodyFontSize;
            // Font Weight (Bold, Normal)
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            // Font Style (Italic, Normal)
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 1); Grid.SetColumnSpan(myTextBlock, 2);
            myTextBlock.Text = TimeSeparator + " " + HorPlanet_Str;

            DocumentPageView.Children.Add(myTextBlock);

            // Rows 5 and 6 are added empty to form the column header band. After them RowID is 6,
            // and the headers below are placed at RowID - 1, which is 5, with a row span of two.
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            RowID = RowID + 1;

            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            RowID = RowID + 1;

            // ------------  Column Headers  -------------
            for (int i = 0; i < 3; i++)
            {
                // Three headers are taken from columnHeaders[0] to columnHeaders[2]. All of them
                // use font set 08 at HeaderFontSize in ThemeColor03 and are centred vertically in
                // the two-row band.
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily08;
                myTextBlock.FontSize = HeaderFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle08);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle08);
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                
                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                Grid.SetRow(myTextBlock, RowID - 1);
                // Indexes 0 and 1 sit left-aligned in columns 0 and 1. Index 2 is right-aligned
                // across columns 1 and 2, so it ends over the number column.
                if (i < 2)
                {
                    Grid.SetColumn(myTextBlock, i);
                    myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
                }
                else 
                {
                    myTextBlock.Margin = new System.Windows.Thickness(0, 0, rightPadding, 0);
                    myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    Grid.SetColumn(myTextBlock, 1); Grid.SetColumnSpan(myTextBlock, 2);
                }

                // The span of two lets each header fill rows 5 and 6, so it centres within the
                // whole header band rather than one row.
                Grid.SetRowSpan(myTextBlock, 2);
                myTextBlock.Text = columnHeaders[i];

                myTextBlock.Margin = new System.Windows.Thickness(0, 2, 0, 2);
                DocumentPageView.Children.Add(myTextBlock);
            }

            // ------------  First Member  -------------
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            // Row 7 is the first member line. It holds the label DetailTexts[3], the sign text in
            // column 1 only, and HoraryObjectDegree[0] in column 2. From here on value cells stay
            // in column 1 so that column 2 stays free for the numbers.
            RowID = RowID + 1;

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
            myTextBlock.FontSize = LabelFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0);
            myTextBlock.Text = DetailTexts[3];
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
            myTextBlock.FontSize = bodyFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 1);
            // MEMBERDATA1 slots are used as follows. Slot 0 indexes SignNames, slot 1 is printed as
            // a plain number and slot 2 indexes Output_Label_DBHoroscope1. Slots 3 and 4 feed the
            // dispositor line further down. Example: {2, 15, 1, ...} prints TimeSeparator,
            // SignNames[2], Separator2, "15" and Output_Label_DBHoroscope1[1], separated by spaces.
            myTextBlock.Text = TimeSeparator + " " + SignNames[OUTPUT_HORARY_MEMBERDATA1[0]] + " " + Separator2 + " " + OUTPUT_HORARY_MEMBERDATA1[1] + " " +
                               Output_Label_DBHoroscope1[OUTPUT_HORARY_MEMBERDATA1[2]];
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            // Number cells use theme font 21 at ValueFontSize. They take weight and style from
            // text style 05, the same style as the value text.
            myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
            myTextBlock.FontSize = ValueFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 2);
            // string.Format with F2 gives exactly two decimals using the current culture. Example:
            // 123.456 becomes 123.46 and 7 becomes 7.00.
            myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[0]);
            DocumentPageView.Children.Add(myTextBlock);

            // Visited Planets
            str = "";
            // MEMBERLIST1 is turned into a list of planet names. The list is zero-terminated. If
            // entry 0 is 0 the text is Output_Label_DBHoroscope1[3]; otherwise each code indexes
            // planetNames2, and a Separator follows it unless the next entry is 0. Example: {2, 5,
            // 0, ...} gives planetNames2[2] + Separator + planetNames2[5]. This loop and the
            // MEMBERLIST2 loop join with Separator alone, while the later loops add a space after
            // it.
            for (i1 = 0; i1 < 9; i1++)
            {
                if ((i1 == 0) && (OUTPUT_HORARY_MEMBERLIST1[i1] == 0))
                {
                    if (str == "")
                    {
                        str = str + Output_Label_DBHoroscope1[3];
                        break;
                    }
                    else
                    {
                        str = str + " " + Output_Label_DBHoroscope1[3];
                        break;
                    }
                }
                else
                {
                    str = str + planetNames2[OUTPUT_HORARY_MEMBERLIST1[i1]];
                    if ((OUTPUT_HORARY_MEMBERLIST1[i1 + 1] == 0))
                    {
                        break;
                    }

                    str = str + Separator;
                }
            }
            
            // Row 8 shows the MEMBERLIST1 names under the label DetailTexts[4], with
            // HoraryObjectDegree[1] in column 2.
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            RowID = RowID + 1;
            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
            myTextBlock.FontSize = LabelFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0);
            myTextBlock.Text = DetailTexts[4];
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
            myTextBlock.FontSize = bodyFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 1);
            myTextBlock.Text = TimeSeparator + " " + str;
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
            myTextBlock.FontSize = ValueFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 2);
            myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[1]);
            DocumentPageView.Children.Add(myTextBlock);

            // Dispositor
            Result_Str = "";
            // The dispositor line starts with the word In only for LayoutMode 0, 4, 5, 6, 11 and
            // 12. Other modes begin directly with the house name. The same mode list is repeated
            // before every dispositor line in this method, so a change to it has to be made in
            // every copy.
            if ((LayoutMode == 0) || (LayoutMode == 4) || (LayoutMode == 5) ||
                (LayoutMode == 6) || (LayoutMode == 11) || (LayoutMode == 12))
            {
                Result_Str = Result_Str + "In ";
            }

            // MEMBERDATA1 slot 3 is a 1-based house code and slot 4 indexes
            // Output_Label_DBHoroscope2. Example: slot 3 = 5 and slot 4 = 2 in mode 0 give In,
            // OUTPUT_HOUSENAME[4], Output_Label_DBHoroscope2[9] and Output_Label_DBHoroscope2[2],
            // joined by spaces. Slot 3 must be at least 1, because 0 would index position -1.
            Result_Str = Result_Str + OUTPUT_HOUSENAME[OUTPUT_HORARY_MEMBERDATA1[3] - 1] + " " + Output_Label_DBHoroscope2[9] + " "
                       + Output_Label_DBHoroscope2[OUTPUT_HORARY_MEMBERDATA1[4]];

            // Row 9 holds the first member's dispositor line under the label DetailTexts[5], with
            // HoraryObjectDegree[2].
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            RowID = RowID + 1;
            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
            myTextBlock.FontSize = LabelFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0);
            myTextBlock.Text = DetailTexts[5];
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
            myTextBlock.FontSize = bodyFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 1);
            myTextBlock.Text = TimeSeparator + " " + Result_Str;
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
            myTextBlock.FontSize = ValueFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 2);
            myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[2]);
            DocumentPageView.Children.Add(myTextBlock);

            // MEMBERLIST2 is converted with the same zero-terminated rule as MEMBERLIST1, again
            // joined by Separator with no space after it.
            str = "";
            for (i1 = 0; i1 < 9; i1++)
            {
                if ((i1 == 0) && (OUTPUT_HORARY_MEMBERLIST2[i1] == 0))
                {
                    if (str == "")
                    {
                        str = str + Output_Label_DBHoroscope1[3];
                        break;
                    }
                    else
                    {
                        str = str + " " + Output_Label_DBHoroscope1[3];
                        break;
                    }
                }
                else
                {
                    str = str + planetNames2[OUTPUT_HORARY_MEMBERLIST2[i1]];
                    if ((OUTPUT_HORARY_MEMBERLIST2[i1 + 1] == 0))
                    {
                        break;
                    }

                    str = str + Separator;
                }
            }

            // Row 10 uses DetailTexts[6] and DetailTexts[7], joined by a space, as its label. It
            // shows the MEMBERLIST2 names with HoraryObjectDegree[3], which ends the first
            // member's four rows.
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            RowID = RowID + 1;
            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
            myTextBlock.FontSize = LabelFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0);
            myTextBlock.Text = DetailTexts[6] + " " + DetailTexts[7];
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
            myTextBlock.FontSize = bodyFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 1);
            myTextBlock.Text = TimeSeparator + " " + str;
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
            myTextBlock.FontSize = ValueFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 2);
            myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[3]);
            DocumentPageView.Children.Add(myTextBlock);

            // ------------  Second Member  -------------
            str = NakshatraNames[OUTPUT_HORARY_MEMBERDATA2[0]] + " " + Separator2 + " " + OUTPUT_HORARY_MEMBERDATA2[1] + " " +
                  Output_Label_DBHoroscope1[OUTPUT_HORARY_MEMBERDATA2[2]];

            // The second member block is three rows: the NakshatraNames line, the dispositor line
            // and one visit list from MEMBERLIST3. MEMBERDATA2 uses the same slot layout as
            // MEMBERDATA1, except that slot 0 indexes NakshatraNames instead of SignNames.
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            // Row 11 shows the NakshatraNames line built above, with HoraryObjectDegree[4]. Its
            // label, DetailTexts[8], is used again for all three rows of this block.
            RowID = RowID + 1;
            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
            myTextBlock.FontSize = LabelFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0);
            myTextBlock.Text = DetailTexts[8];
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
            myTextBlock.FontSize = bodyFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 1);
            myTextBlock.Text = TimeSeparator + " " + str;
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
            myTextBlock.FontSize = ValueFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 2);
            myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[4]);
            DocumentPageView.Children.Add(myTextBlock);

            // The second member's dispositor follows the same In rule. MEMBERDATA2 slot 3 is the
            // 1-based house code and slot 4 the Output_Label_DBHoroscope2 index, as in the first
            // member.
            Result_Str = "";
            if ((LayoutMode == 0) || (LayoutMode == 4) || (LayoutMode == 5) ||
                (LayoutMode == 6) || (LayoutMode == 11) || (LayoutMode == 12))
            {
                Result_Str = Result_Str + "In ";
            }

            Result_Str = Result_Str + OUTPUT_HOUSENAME[OUTPUT_HORARY_MEMBERDATA2[3] - 1] + " " + Output_Label_DBHoroscope2[9] + " "
                       + Output_Label_DBHoroscope2[OUTPUT_HORARY_MEMBERDATA2[4]];

            // Row 12 prints that dispositor line with HoraryObjectDegree[5].
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            RowID = RowID + 1;
            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
            myTextBlock.FontSize = LabelFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0);
            myTextBlock.Text = DetailTexts[8];
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
            myTextBlock.FontSize = bodyFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 1);
            myTextBlock.Text = TimeSeparator + " " + Result_Str;
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
            myTextBlock.FontSize = ValueFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 2);
            myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[5]);
            DocumentPageView.Children.Add(myTextBlock);

            // MEMBERLIST3 is converted like the other visit lists, but from here on each Separator
            // is followed by a space. Example: {3, 8, 0, ...} gives planetNames2[3] + Separator +
            // a space + planetNames2[8].
            str = "";
            for (i1 = 0; i1 < 9; i1++)
            {
                if ((i1 == 0) && (OUTPUT_HORARY_MEMBERLIST3[i1] == 0))
                {
                    if (str == "")
                    {
                        str = str + Output_Label_DBHoroscope1[3];
                        break;
                    }
                    else
                    {
                        str = str + " " + Output_Label_DBHoroscope1[3];
                        break;
                    }
                }
                else
                {
                    str = str + planetNames2[OUTPUT_HORARY_MEMBERLIST3[i1]];
                    if ((OUTPUT_HORARY_MEMBERLIST3[i1 + 1] == 0))
                    {
                        break;
                    }

                    str = str + Separator + " ";
                }
            }

            // Row 13 is the last row that is always present. It shows the MEMBERLIST3 names with
            // HoraryObjectDegree[6]. With no house or planet selected, the footer rows start right
            // after it.
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            RowID = RowID + 1;
            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
            myTextBlock.FontSize = LabelFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0);
            myTextBlock.Text = DetailTexts[8];
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
            myTextBlock.FontSize = bodyFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 1);
            myTextBlock.Text = TimeSeparator + " " + str;
            DocumentPageView.Children.Add(myTextBlock);

            myTextBlock = new TextBlock();
            myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
            myTextBlock.FontSize = ValueFontSize;
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);
            
            // Foreground Color
            myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 2);
            myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[6]);
            DocumentPageView.Children.Add(myTextBlock);

            // -------------  Horary House 1  --------------
            if (GlobalFunction.ActiveSet.HoraryHouse[0] != 0)
            {
                // The first house block is printed only when HoraryHouse[0] is non-zero. That test
                // reads slot 0 with no length check, so the array needs at least one element; the
                // second and third blocks check the length first. Each house block adds four rows
                // and uses four degree values, here 7 to 10. HOUSEDATA1 slot 0 indexes
                // Output_Label_DBHoroscope1 for the first value, and slots 1 and 2 feed the
                // dispositor row.
                str = Output_Label_DBHoroscope1[OUTPUT_HORARY_HOUSEDATA1[0]];

                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                // The block's first row is labelled with the house name for HoraryHouse[0], looked
                // up 1-based, followed by DetailTexts[9]. Its value comes from HOUSEDATA1[0] and
                // its number from HoraryObjectDegree[7]. With the first house selected these four
                // rows are 14 to 17.
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = OUTPUT_HOUSENAME[GlobalFunction.ActiveSet.HoraryHouse[0] - 1] + " " + DetailTexts[9];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[7]);
                DocumentPageView.Children.Add(myTextBlock);

                str = "";
                // HOUSELIST1A is converted with the same zero-terminated rule, joining names with
                // a Separator and a space.
                for (i1 = 0; i1 < 9; i1++)
                {
                    if ((i1 == 0) && (OUTPUT_HORARY_HOUSELIST1A[i1] == 0))
                    {
                        if (str == "")
                        {
                            str = str + Output_Label_DBHoroscope1[3];
                            break;
                        }
                        else
                        {
                            str = str + " " + Output_Label_DBHoroscope1[3];
                            break;
                        }
                    }
                    else
                    {
                        str = str + planetNames2[OUTPUT_HORARY_HOUSELIST1A[i1]];
                        if ((OUTPUT_HORARY_HOUSELIST1A[i1 + 1] == 0))
                        {
                            break;
                        }

                        str = str + Separator + " ";
                    }
                }

                // The second row shows the HOUSELIST1A names under DetailTexts[4], the same label
                // the first member's visit row uses, with HoraryObjectDegree[8].
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = DetailTexts[4];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[8]);
                DocumentPageView.Children.Add(myTextBlock);

                Result_Str = "";
                // The house dispositor reads HOUSEDATA1 slot 1 as the 1-based house code and slot
                // 2 as the Output_Label_DBHoroscope2 index. House records keep these values one
                // place lower than the member records, which use slots 3 and 4.
                if ((LayoutMode == 0) || (LayoutMode == 4) || (LayoutMode == 5) ||
                    (LayoutMode == 6) || (LayoutMode == 11) || (LayoutMode == 12))
                {
                    Result_Str = Result_Str + "In ";
                }

                Result_Str = Result_Str + OUTPUT_HOUSENAME[OUTPUT_HORARY_HOUSEDATA1[1] - 1] + " " + Output_Label_DBHoroscope2[9] + " "
                           + Output_Label_DBHoroscope2[OUTPUT_HORARY_HOUSEDATA1[2]];

                // The third row holds this dispositor line under the label DetailTexts[10], with
                // HoraryObjectDegree[9].
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = DetailTexts[10];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + Result_Str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[9]);
                DocumentPageView.Children.Add(myTextBlock);

                str = "";
                // HOUSELIST1B is converted the same way and feeds the block's fourth row.
                for (i1 = 0; i1 < 9; i1++)
                {
                    if ((i1 == 0) && (OUTPUT_HORARY_HOUSELIST1B[i1] == 0))
                    {
                        if (str == "")
                        {
                            str = str + Output_Label_DBHoroscope1[3];
                            break;
                        }
                        else
                        {
                            str = str + " " + Output_Label_DBHoroscope1[3];
                            break;
                        }
                    }
                    else
                    {
                        str = str + planetNames2[OUTPUT_HORARY_HOUSELIST1B[i1]];
                        if ((OUTPUT_HORARY_HOUSELIST1B[i1 + 1] == 0))
                        {
                            break;
                        }

                        str = str + Separator + " ";
                    }
                }

                // The fourth row uses DetailTexts[10] and DetailTexts[7] as its label. It shows
                // the HOUSELIST1B names with HoraryObjectDegree[10], which closes the first house
                // block.
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = DetailTexts[10] + " " + DetailTexts[7];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[10]);
                DocumentPageView.Children.Add(myTextBlock);
            }

            // -------------  Horary House 2  --------------
            if ((GlobalFunction.ActiveSet.HoraryHouse.Length > 1) && (GlobalFunction.ActiveSet.HoraryHouse[1] != 0))
            {
                // The second house block needs an array longer than one and a non-zero
                // HoraryHouse[1]. It has the same four-row shape as the first, using HOUSEDATA2,
                // HOUSELIST2A and HOUSELIST2B, and takes degree values 11 to 14. If the first
                // house is not selected, this block moves up to rows 14 to 17.
                str = Output_Label_DBHoroscope1[OUTPUT_HORARY_HOUSEDATA2[0]];

                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                // The label uses the name for HoraryHouse[1], looked up 1-based like the first
                // block, followed by DetailTexts[9]. The number is HoraryObjectDegree[11].
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = OUTPUT_HOUSENAME[GlobalFunction.ActiveSet.HoraryHouse[1] - 1] + " " + DetailTexts[9];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[11]);
                DocumentPageView.Children.Add(myTextBlock);

                str = "";
                // HOUSELIST2A becomes the second row's names, with the same zero-terminated rule
                // and a space after each Separator.
                for (i1 = 0; i1 < 9; i1++)
                {
                    if ((i1 == 0) && (OUTPUT_HORARY_HOUSELIST2A[i1] == 0))
                    {
                        if (str == "")
                        {
                            str = str + Output_Label_DBHoroscope1[3];
                            break;
                        }
                        else
                        {
                            str = str + " " + Output_Label_DBHoroscope1[3];
                            break;
                        }
                    }
                    else
                    {
                        str = str + planetNames2[OUTPUT_HORARY_HOUSELIST2A[i1]];
                        if ((OUTPUT_HORARY_HOUSELIST2A[i1 + 1] == 0))
                        {
                            break;
                        }

                        str = str + Separator + " ";
                    }
                }

                // The second row of this block shows the HOUSELIST2A names under DetailTexts[4],
                // with HoraryObjectDegree[12].
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = DetailTexts[4];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[12]);
                DocumentPageView.Children.Add(myTextBlock);

                // HOUSEDATA2 slot 1 is the 1-based house code and slot 2 the
                // Output_Label_DBHoroscope2 index, matching the first house block.
                Result_Str = "";
                if ((LayoutMode == 0) || (LayoutMode == 4) || (LayoutMode == 5) ||
                    (LayoutMode == 6) || (LayoutMode == 11) || (LayoutMode == 12))
                {
                    Result_Str = Result_Str + "In ";
                }

                Result_Str = Result_Str + OUTPUT_HOUSENAME[OUTPUT_HORARY_HOUSEDATA2[1] - 1] + " " + Output_Label_DBHoroscope2[9] + " "
                           + Output_Label_DBHoroscope2[OUTPUT_HORARY_HOUSEDATA2[2]];

                // The dispositor row of the second house sits under DetailTexts[10], with
                // HoraryObjectDegree[13].
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = DetailTexts[10];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + Result_Str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[13]);
                DocumentPageView.Children.Add(myTextBlock);

                str = "";
                // HOUSELIST2B is converted the same way for the block's last row.
                for (i1 = 0; i1 < 9; i1++)
                {
                    if ((i1 == 0) && (OUTPUT_HORARY_HOUSELIST2B[i1] == 0))
                    {
                        if (str == "")
                        {
                            str = str + Output_Label_DBHoroscope1[3];
                            break;
                        }
                        else
                        {
                            str = str + " " + Output_Label_DBHoroscope1[3];
                            break;
                        }
                    }
                    else
                    {
                        str = str + planetNames2[OUTPUT_HORARY_HOUSELIST2B[i1]];
                        if ((OUTPUT_HORARY_HOUSELIST2B[i1 + 1] == 0))
                        {
                            break;
                        }

                        str = str + Separator + " ";
                    }
                }

                // The last row of the second house block uses DetailTexts[10] and DetailTexts[7]
                // as its label. It shows the HOUSELIST2B names with HoraryObjectDegree[14].
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = DetailTexts[10] + " " + DetailTexts[7];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[14]);
                DocumentPageView.Children.Add(myTextBlock);
            }

            // -------------  Horary House 3  --------------
            if ((GlobalFunction.ActiveSet.HoraryHouse.Length > 2) && (GlobalFunction.ActiveSet.HoraryHouse[2] != 0))
            {
                // The third house block needs more than two array entries and a non-zero
                // HoraryHouse[2]. It reads HOUSEDATA3, HOUSELIST3A and HOUSELIST3B and takes
                // degree values 15 to 18. With all three houses selected the house blocks fill
                // rows 14 to 25, and this one takes rows 22 to 25.
                str = Output_Label_DBHoroscope1[OUTPUT_HORARY_HOUSEDATA3[0]];

                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                // The label is the 1-based name for HoraryHouse[2] followed by DetailTexts[9]. The
                // value comes from HOUSEDATA3[0] and the number from HoraryObjectDegree[15].
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = OUTPUT_HOUSENAME[GlobalFunction.ActiveSet.HoraryHouse[2] - 1] + " " + DetailTexts[9];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[15]);
                DocumentPageView.Children.Add(myTextBlock);

                str = "";
                // HOUSELIST3A is converted with the shared zero-terminated rule, a Separator and a
                // space between names.
                for (i1 = 0; i1 < 9; i1++)
                {
                    if ((i1 == 0) && (OUTPUT_HORARY_HOUSELIST3A[i1] == 0))
                    {
                        if (str == "")
                        {
                            str = str + Output_Label_DBHoroscope1[3];
                            break;
                        }
                        else
                        {
                            str = str + " " + Output_Label_DBHoroscope1[3];
                            break;
                        }
                    }
                    else
                    {
                        str = str + planetNames2[OUTPUT_HORARY_HOUSELIST3A[i1]];
                        if ((OUTPUT_HORARY_HOUSELIST3A[i1 + 1] == 0))
                        {
                            break;
                        }

                        str = str + Separator + " ";
                    }
                }

                // The second row shows the HOUSELIST3A names under DetailTexts[4], with
                // HoraryObjectDegree[16].
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = DetailTexts[4];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[16]);
                DocumentPageView.Children.Add(myTextBlock);

                // HOUSEDATA3 slot 1 gives the 1-based house name and slot 2 the
                // Output_Label_DBHoroscope2 label for this dispositor line.
                Result_Str = "";
                if ((LayoutMode == 0) || (LayoutMode == 4) || (LayoutMode == 5) ||
                    (LayoutMode == 6) || (LayoutMode == 11) || (LayoutMode == 12))
                {
                    Result_Str = Result_Str + "In ";
                }

                Result_Str = Result_Str + OUTPUT_HOUSENAME[OUTPUT_HORARY_HOUSEDATA3[1] - 1] + " " + Output_Label_DBHoroscope2[9] + " "
                           + Output_Label_DBHoroscope2[OUTPUT_HORARY_HOUSEDATA3[2]];

                // The dispositor row of the third house sits under DetailTexts[10], with
                // HoraryObjectDegree[17].
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = DetailTexts[10];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + Result_Str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[17]);
                DocumentPageView.Children.Add(myTextBlock);

                str = "";
                // HOUSELIST3B is converted the same way for the final row of the house section.
                for (i1 = 0; i1 < 9; i1++)
                {
                    if ((i1 == 0) && (OUTPUT_HORARY_HOUSELIST3B[i1] == 0))
                    {
                        if (str == "")
                        {
                            str = str + Output_Label_DBHoroscope1[3];
                            break;
                        }
                        else
                        {
                            str = str + " " + Output_Label_DBHoroscope1[3];
                            break;
                        }
                    }
                    else
                    {
                        str = str + planetNames2[OUTPUT_HORARY_HOUSELIST3B[i1]];
                        if ((OUTPUT_HORARY_HOUSELIST3B[i1 + 1] == 0))
                        {
                            break;
                        }

                        str = str + Separator + " ";
                    }
                }

                // This row closes the house section. It uses DetailTexts[10] and DetailTexts[7] as
                // its label and shows the HOUSELIST3B names with HoraryObjectDegree[18].
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = DetailTexts[10] + " " + DetailTexts[7];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[18]);
                DocumentPageView.Children.Add(myTextBlock);
            }

            // -------------  Horary Planet 1  --------------
            if (GlobalFunction.ActiveSet.HoraryPlanet[0] != 0)
            {
                // The first planet block is printed when HoraryPlanet[0] is non-zero; slot 0 is
                // again read with no length check. Planet blocks have three rows, not four, and
                // this one takes degree values 19 to 21. PLANETDATA1 slot 0 indexes
                // Output_Label_DBHoroscope1 for the first value.
                str = Output_Label_DBHoroscope1[OUTPUT_HORARY_PLANETDATA1[0]];

                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                // The first row's label is the planet name from planetNames2, with no -1 offset,
                // followed by DetailTexts[11]. The number is HoraryObjectDegree[19]. With all
                // houses selected this block takes rows 26 to 28.
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = planetNames2[GlobalFunction.ActiveSet.HoraryPlanet[0]] + " " + DetailTexts[11];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[19]);
                DocumentPageView.Children.Add(myTextBlock);

                // PLANETDATA1 slot 1 is a 1-based house code and slot 2 the
                // Output_Label_DBHoroscope2 index, the same layout as the house records.
                Result_Str = "";
                if ((LayoutMode == 0) || (LayoutMode == 4) || (LayoutMode == 5) ||
                    (LayoutMode == 6) || (LayoutMode == 11) || (LayoutMode == 12))
                {
                    Result_Str = Result_Str + "In ";
                }

                Result_Str = Result_Str + OUTPUT_HOUSENAME[OUTPUT_HORARY_PLANETDATA1[1] - 1] + " " + Output_Label_DBHoroscope2[9] + " "
                           + Output_Label_DBHoroscope2[OUTPUT_HORARY_PLANETDATA1[2]];

                // The second row's label is the planet name alone. It holds the dispositor line
                // with HoraryObjectDegree[20].
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = planetNames2[GlobalFunction.ActiveSet.HoraryPlanet[0]];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + Result_Str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[20]);
                DocumentPageView.Children.Add(myTextBlock);

                str = "";
                // PLANETLIST1 is converted with the shared zero-terminated rule, a Separator and a
                // space between names.
                for (i1 = 0; i1 < 9; i1++)
                {
                    if ((i1 == 0) && (OUTPUT_HORARY_PLANETLIST1[i1] == 0))
                    {
                        if (str == "")
                        {
                            str = str + Output_Label_DBHoroscope1[3];
                            break;
                        }
                        else
                        {
                            str = str + " " + Output_Label_DBHoroscope1[3];
                            break;
                        }
                    }
                    else
                    {
                        str = str + planetNames2[OUTPUT_HORARY_PLANETLIST1[i1]];
                        if ((OUTPUT_HORARY_PLANETLIST1[i1 + 1] == 0))
                        {
                            break;
                        }

                        str = str + Separator + " ";
                    }
                }

                // The third row uses the planet name and DetailTexts[7] as its label. It shows the
                // PLANETLIST1 names with HoraryObjectDegree[21], which ends the first planet
                // block.
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = planetNames2[GlobalFunction.ActiveSet.HoraryPlanet[0]] + " " + DetailTexts[7];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[21]);
                DocumentPageView.Children.Add(myTextBlock);
            }

            // -------------  Horary Planet 2  --------------
            if ((GlobalFunction.ActiveSet.HoraryPlanet.Length > 1) && (GlobalFunction.ActiveSet.HoraryPlanet[1] != 0))
            {
                // The second planet block needs more than one array entry and a non-zero
                // HoraryPlanet[1]. It reads PLANETDATA2 and PLANETLIST2 and takes degree values 22
                // to 24. With every house and planet selected the two planet blocks fill rows 26
                // to 31, and this one takes rows 29 to 31.
                str = Output_Label_DBHoroscope1[OUTPUT_HORARY_PLANETDATA2[0]];

                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                // The label is planetNames2[HoraryPlanet[1]] followed by DetailTexts[11]. The
                // value comes from PLANETDATA2[0] and the number from HoraryObjectDegree[22].
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = planetNames2[GlobalFunction.ActiveSet.HoraryPlanet[1]] + " " + DetailTexts[11];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[22]);
                DocumentPageView.Children.Add(myTextBlock);

                // PLANETDATA2 slot 1 is the 1-based house code and slot 2 the
                // Output_Label_DBHoroscope2 index for this dispositor line.
                Result_Str = "";
                if ((LayoutMode == 0) || (LayoutMode == 4) || (LayoutMode == 5) ||
                    (LayoutMode == 6) || (LayoutMode == 11) || (LayoutMode == 12))
                {
                    Result_Str = Result_Str + "In ";
                }

                Result_Str = Result_Str + OUTPUT_HOUSENAME[OUTPUT_HORARY_PLANETDATA2[1] - 1] + " " + Output_Label_DBHoroscope2[9] + " "
                           + Output_Label_DBHoroscope2[OUTPUT_HORARY_PLANETDATA2[2]];

                // The dispositor row is labelled with the planet name alone and uses
                // HoraryObjectDegree[23].
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = planetNames2[GlobalFunction.ActiveSet.HoraryPlanet[1]];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + Result_Str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[23]);
                DocumentPageView.Children.Add(myTextBlock);

                str = "";
                // PLANETLIST2 is converted the same way and is the last visit list on the page.
                for (i1 = 0; i1 < 9; i1++)
                {
                    if ((i1 == 0) && (OUTPUT_HORARY_PLANETLIST2[i1] == 0))
                    {
                        if (str == "")
                        {
                            str = str + Output_Label_DBHoroscope1[3];
                            break;
                        }
                        else
                        {
                            str = str + " " + Output_Label_DBHoroscope1[3];
                            break;
                        }
                    }
                    else
                    {
                        str = str + planetNames2[OUTPUT_HORARY_PLANETLIST2[i1]];
                        if ((OUTPUT_HORARY_PLANETLIST2[i1 + 1] == 0))
                        {
                            break;
                        }

                        str = str + Separator + " ";
                    }
                }

                // This is the last result row. It uses the planet name and DetailTexts[7] as its
                // label and shows the PLANETLIST2 names with HoraryObjectDegree[24].
                DocumentPageView.RowDefinitions.Add(new RowDefinition());
                RowID = RowID + 1;
                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily03;
                myTextBlock.FontSize = LabelFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle03);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle03);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 0);
                myTextBlock.Text = planetNames2[GlobalFunction.ActiveSet.HoraryPlanet[1]] + " " + DetailTexts[7];
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily05;
                myTextBlock.FontSize = bodyFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 1);
                myTextBlock.Text = TimeSeparator + " " + str;
                DocumentPageView.Children.Add(myTextBlock);

                myTextBlock = new TextBlock();
                myTextBlock.FontFamily = Fonts.ThemeFontFamily21;
                myTextBlock.FontSize = ValueFontSize;
                myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle05);
                myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle05);
                myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                myTextBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                myTextBlock.Margin = new System.Windows.Thickness(labelIndent, 0, 0, 0);

                // Foreground Color
                myTextBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                Grid.SetRow(myTextBlock, RowID);
                Grid.SetColumn(myTextBlock, 2);
                myTextBlock.Text = string.Format("{0:F2}", HoraryObjectDegree[24]);
                DocumentPageView.Children.Add(myTextBlock);
            }

            // ------------------- Footer ----------------
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            // Two rows are added before the first footer line. The first stays empty as spacing
            // and the first footer text goes into the second. Example: with no optional blocks
            // these are rows 14 and 15; with every house and planet block they are rows 32 and 33.
            RowID = RowID + 1;
            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            RowID = RowID + 1;

            myTextBlock = new TextBlock();

            // Font Weight (Bold, Normal)
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
            // Font Style (Italic, Normal)
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
            // Each footer line is one TextBlock spanning all three columns and holding two Runs.
            // The Runs let the label and the value use different fonts and sizes within the same
            // centred line.
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;

            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0); Grid.SetColumnSpan(myTextBlock, 3);

            // The label run joins DetailTexts[12] and DetailTexts[13] in theme font 01 at
            // FooterFontSize.
            Run mySubRun = new Run();
            mySubRun.FontFamily = Fonts.ThemeFontFamily01;
            mySubRun.Text = DetailTexts[12] + " " + DetailTexts[13];
            mySubRun.FontSize = FooterFontSize;

            // Foreground Color
            mySubRun.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            myTextBlock.Inlines.Add(mySubRun);
            mySubRun = new Run();

            // Font Family
            mySubRun.FontFamily = Fonts.ThemeFontFamily21;

            // The value run shows MooPer with two decimals and a percent sign at BodyFontSize,
            // which is the reduced size when LayoutMode is not 0. Example: MooPer 42.5 prints as :
            // 42.50%.
            mySubRun.Text = ": " + string.Format("{0:F2}", MooPer) + "%";
            // Font Size
            mySubRun.FontSize = BodyFontSize;

            // Foreground Color
            mySubRun.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            myTextBlock.Inlines.Add(mySubRun);
            DocumentPageView.Children.Add(myTextBlock);

            DocumentPageView.RowDefinitions.Add(new RowDefinition());
            // The second footer line gets its own row, and that row becomes the final RowID. The
            // line and divider calls below count back from this value.
            RowID = RowID + 1;
            myTextBlock = new TextBlock();

            // Font Weight (Bold, Normal)
            myTextBlock.FontWeight = GetFontWeight(Fonts.ThemeTextStyle01);
            // Font Style (Italic, Normal)
            myTextBlock.FontStyle = GetFontStyle(Fonts.ThemeTextStyle01);
            myTextBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            Grid.SetRow(myTextBlock, RowID);
            Grid.SetColumn(myTextBlock, 0); Grid.SetColumnSpan(myTextBlock, 3);

            mySubRun = new Run();
            mySubRun.FontFamily = Fonts.ThemeFontFamily01;
            // The second line's label shares DetailTexts[12] and adds DetailTexts[14].
            mySubRun.Text = DetailTexts[12] + " " + DetailTexts[14];
            mySubRun.FontSize = FooterFontSize;

            // Foreground Color
            mySubRun.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            myTextBlock.Inlines.Add(mySubRun);
            mySubRun = new Run();

            // Font Family
            mySubRun.FontFamily = Fonts.ThemeFontFamily21;

            // phange is formatted the same way as MooPer. Example: 3.456 prints as : 3.46%.
            mySubRun.Text = ": " + string.Format("{0:F2}", phange) + "%";
            // Font Size
            mySubRun.FontSize = BodyFontSize;

            // Foreground Color
            mySubRun.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor05);
            myTextBlock.Inlines.Add(mySubRun);
            DocumentPageView.Children.Add(myTextBlock);

            // ------------------- Border ----------------
            Border border = new Border();
            // Without ShowBorder the Border keeps its default zero thickness and no brush, so it
            // still wraps the grid but draws nothing. With it, a one-unit outline in ThemeColor31
            // is drawn with BorderCornerRadius corners.
            if (ShowBorder)
            {
                // Border Thickness
                border.BorderThickness = new Thickness(1, 1, 1, 1);
                // Border Color
                border.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                // CornerRadius switch.
                border.CornerRadius = new CornerRadius(BorderCornerRadius);
            }

            // GridRowNo is 2. GridRowNo + 1, which is 3, goes to AddVerticalLines and to both
            // AddDividers calls, and GridRowNo itself goes to AddColumnLines.
            int GridRowNo = 2;
            // SetBorderRow holds five row numbers for AddVerticalLines. 1, 4 and 6 are fixed, and
            // the last two are taken from the final RowID. Example: with no optional blocks RowID
            // ends at 16, giving {1, 4, 6, 14, 15}. With every house and planet block it ends at
            // 34, giving {1, 4, 6, 32, 33}.
            int[] SetBorderRow = new int[] { 1, 4, 6, 0, 0 };
            SetBorderRow[3] = RowID - 2;
            SetBorderRow[4] = RowID - 1;

            // Add a vertical line
            AddVerticalLines(ref DocumentPageView,
                             SetBorderRow,
                             GridRowNo + 1,
                             5);

            // MarkerRow is 2, the index of the question row, and RowNo is a one-element array
            // holding 0. Both go to AddMarkers together with 3.
            int MarkerRow = 2;
            int[] RowNo = new int[1];

            AddMarkers(ref DocumentPageView,
                       MarkerRow,
                       RowNo,
                       3);

            // AddColumnLines receives 5, which is the first header row, then RowID - 1, the row of
            // the first footer line, then GridRowNo. Example: with no optional blocks the second
            // value is 15.
            AddColumnLines(ref DocumentPageView,
                              5,
                              RowID - 1,
                              GridRowNo);

            // The two AddDividers calls share 3 as their middle argument. This first one passes 2,
            // the question row, and 4, the planet list row.
            AddDividers(ref DocumentPageView,
                        2,
                        GridRowNo + 1,
                        4);

            // This second call passes 7, the first member row, and RowID - 2, the empty spacing
            // row above the footer. Example: that value is 14 with no optional blocks and 32 with
            // all of them.
            AddDividers(ref DocumentPageView,
                        7,
                        GridRowNo + 1,
                        RowID - 2);

            // The tree is assembled inside out: the content grid goes into the Border, the Border
            // into the Viewbox, and the Viewbox into BorderGrid. Every cell and line is already a
            // child of DocumentPageView by this point, so all of it is wrapped together.
            border.Child = DocumentPageView;
            myViewbox.Child = border;
            BorderGrid.Children.Add(myViewbox);

            // Only BorderGrid is added to fixedPage, so the margins on BorderGrid become the page
            // margins. The method adds to fixedPage without clearing it, so any children already
            // there stay on the page.
            fixedPage.Children.Add(BorderGrid);
        }
    }
}
