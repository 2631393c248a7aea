/*
 * Builds two pieces of printed output for an annual chart: a localized yoga prediction text and a
 * scaled header block on a fixed page. BuildVarshYogaText asks varshPhal for yoga counts, slot
 * data and date pairs, and formats the dates. It then fills numbered placeholders in resource
 * templates and stores the result in LeoCalc.GlobalFunction.gPredictionText instead of returning
 * it. BuildMonthlyGrid derives font sizes from the scale fields, lays out a title row and a notes
 * row whose date placeholders become styled runs, and appends them to fixedPage. Both read
 * LayoutMode, and varshPhal or fixedPage must be assigned before the method that uses it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Printing;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Indexed directly by planet numbers from the yoga slot arrays, with no minus one, while
        /// SignNames is indexed by a one-based number minus one.
        /// </summary>
        private string[] planetNames2;
        private string[] SignNames;
        /// <summary>
        /// Passed to every text lookup and time-part formatting call; any nonzero value also makes
        /// BuildMonthlyGrid use a value font 4 points smaller before scaling.
        /// </summary>
        private byte LayoutMode;
        /// <summary>
        /// Page that BuildMonthlyGrid appends its outer grid to; it must be assigned before that
        /// method runs.
        /// </summary>
        private FixedPage fixedPage;
        /// <summary>
        /// Supplies yoga counts, slot data, date pairs and prediction text; BuildVarshYogaText
        /// calls it without a null check.
        /// </summary>
        private LeoCalc.VarshPhal varshPhal;
        private double headingOffsetX;
        private double headingOffsetY;
        private int BaseOffset;
        private int headerFontSize;
        private int TitleFontSize;
        /// <summary>
        /// Treated as zero-based: the header lookup receives monthOffset + 1.
        /// </summary>
        private int monthOffset;
        private int Padding;
        private double widthScale;
        private double heightScale;
        private double ScaleFactor;
        /// <summary>
        /// Upper bound applied to ScaleFactor when font sizes are computed; a larger ScaleFactor is
        /// cut down to this value.
        /// </summary>
        private double MaxScale;
        private int baseTitleSize;
        private int ValueSize;
        private int ValueFontSize;
        /// <summary>
        /// End of the period, printed where the notes text contains the &lt;ToDate&gt; token.
        /// </summary>
        private LeoCalc.DtType toDate;
        private LeoCalc.TmType toTime;

        /// <summary>
        /// Composes the yoga prediction text for one selection number: 1 and 2 map to count slots 0
        /// and 1, 3 scans slots 2 to 9, 4 scans slots 10 to 17, and 5 to 16 map to slots 18 to 29.
        /// The general text from the VarshYoga1 node always comes first. Yoga details follow only
        /// when the chosen count is positive; otherwise the VPYogaDetail17 text is appended.
        /// </summary>
        private void BuildVarshYogaText(byte bytSelectedMonth)
        {
            short[] shortVPYogaCount = null;
            short[][] shortVPSignNo = null, shortVPPlanetsNo = null, shortVPNakshatraNo = null;
            short[] shortVPYogaNo = null;
            double[][] dblVPDates = null;

            DegreeFormatter cvData = new DegreeFormatter();

            // Fills all six arrays by reference; each row of the jagged arrays is one yoga slot,
            // and each row of dblVPDates holds a start value and an end value.
            varshPhal.CallVPYoga(ref shortVPYogaCount, ref shortVPSignNo, ref shortVPPlanetsNo,
                ref shortVPNakshatraNo, ref shortVPYogaNo, ref dblVPDates);
            //Convert Yoga Dates (double[][]) to Date (string[])
            string[][] strVPDates = new string[dblVPDates.Length][];
            ushort ysrt;
            // Each slot gets a two-element string array first so the start and end values can be
            // written through out parameters in the next loop.
            for (ysrt = 0; ysrt < dblVPDates.Length; ysrt++)
            {
                strVPDates[ysrt] = new string[2];
            }
            // The time-building code below splits these strings on ':' and reads parts 0 to 2, so
            // each formatted value must contain at least two colons.
            for (ysrt = 0; ysrt < dblVPDates.Length; ysrt++)
            {
                //ConvertFromVPYogaDate
                cvData.FormatDegree(dblVPDates[ysrt][0], out strVPDates[ysrt][0]);
                cvData.FormatDegree(dblVPDates[ysrt][1], out strVPDates[ysrt][1]);
            }

            string strTime = "";

            string[] strMonthStr;
            StringBuilder sbDetails = new StringBuilder();

            //Alwasys print Monthly Predictions
            string strXmlNode = "VarshYoga1";
            bool blnYogaDetails = false;
            // Called with blnYogaDetails false and the selection number itself, giving the general
            // text that precedes any yoga details.
            string sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
            sbDetails.Append(sResult + "\r\n\r\n");

            //Read Information from Resource File
            Resources = AppSettings.GetLocalizedResourceManager();
            // The localized resource manager is loaded and SetLanguage applied before any template
            // string is read, and ResetLanguage near the end undoes it; every GetString call in
            // this method falls between the two.
            SetLanguage();
            // Expanded list of names indexed by one-based numbers minus one, used for the {0} of
            // VPYogaDetail3 and the {3} of VPYogaDetail11.
            string[] strPrintMonthStr = AppSettings.ExpandResourceTemplate(Resources.GetString("VarshYogaStr"), ref Resources);

            ushort yTemp = 0;
            // Picks the count that gates the details. Example: selection 3 with counts 0, 0, 2 in
            // slots 2 to 4 yields 2 from slot 4; selection 7 reads slot 20. Selections start at 1,
            // since selection 1 reads slot 0.
            if (bytSelectedMonth <= 2)
            {
                yTemp = (ushort)shortVPYogaCount[bytSelectedMonth - 1];
            }
            else if (bytSelectedMonth == 3)
            {
                // Only the first nonzero count in slots 2 to 9 acts as the gate here; the details
                // loop below still visits every positive slot in that range.
                for (ysrt = 2; ysrt <= 9; ysrt++)
                {
                    if (shortVPYogaCount[ysrt] != 0)
                    {
                        yTemp = (ushort)shortVPYogaCount[ysrt];
                        break;
                    }
                }
            }
            else if (bytSelectedMonth == 4)
            {
                for (ysrt = 10; ysrt <= 17; ysrt++)
                {
                    if (shortVPYogaCount[ysrt] != 0)
                    {
                        yTemp = (ushort)shortVPYogaCount[ysrt];
                        break;
                    }
                }
            }
            else
            {
                // Selections 5 and up are offset by 13, so 5 reads slot 18 and 16 reads slot 29,
                // matching the fixed ysrt values in the switch below.
                yTemp = (ushort)shortVPYogaCount[bytSelectedMonth + 13];
            }

            if (yTemp > 0)
            {
                //Read Yoga Details
                strXmlNode = "VarshYoga";
                // Details come from the VarshYoga node with blnYogaDetails true, unlike the
                // general text above.
                blnYogaDetails = true;

                switch (bytSelectedMonth)
                {
                    // Selections 1 and 2 add a fixed heading with no placeholders, then the detail
                    // text looked up by the selection number.
                    case 1:
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail1"), ref Resources)[0]);
                        sbDetails.Append(sResult);
                        break;
                    case 2:
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail2"), ref Resources)[0]);
                        sbDetails.Append(sResult);
                        break;
                    case 3:
                        // Every slot from 2 to 9 with a positive count adds its own heading and
                        // detail, so several entries can appear one after another.
                        for (ysrt = 2; ysrt <= 9; ysrt++)
                        {
                            if (shortVPYogaCount[ysrt] > 0)
                            {
                                // Only {0} is filled on the fresh template string; the other
                                // placeholders are filled below on the whole builder.
                                sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail3"), ref Resources)[0].Replace("{0}", strPrintMonthStr[shortVPSignNo[ysrt][2] - 1]));
                                strMonthStr = strVPDates[ysrt][0].Split(':');
                                // Each of the first three colon-separated parts of the start value
                                // passes through CopyTextWithTwoFlags with 2 and LayoutMode, and
                                // the three results are joined with TimeSeparator.
                                strTime = AppSettings.CopyTextWithTwoFlags(strMonthStr[0], 2, LayoutMode) + TimeSeparator + AppSettings.CopyTextWithTwoFlags(strMonthStr[1], 2, LayoutMode) + TimeSeparator + AppSettings.CopyTextWithTwoFlags(strMonthStr[2], 2, LayoutMode);
                                // StringBuilder.Replace works on all accumulated text, so this
                                // also fills matching placeholders in the general text appended
                                // earlier; each template copy gets its values in the same pass
                                // that appended it.
                                sbDetails = sbDetails.Replace("{1}", planetNames2[shortVPSignNo[ysrt][0]]).
                                    Replace("{2}", SignNames[shortVPNakshatraNo[ysrt][0] - 1]).
                                    Replace("{3}", strTime);

                                strMonthStr = strVPDates[ysrt][1].Split(':');
                                strTime = AppSettings.CopyTextWithTwoFlags(strMonthStr[0], 2, LayoutMode) + TimeSeparator + AppSettings.CopyTextWithTwoFlags(strMonthStr[1], 2, LayoutMode) + TimeSeparator + AppSettings.CopyTextWithTwoFlags(strMonthStr[2], 2, LayoutMode);
                                // The end value of the same slot fills {4} to {6} with the second
                                // planet, the second sign and the end time.
                                sbDetails = sbDetails.Replace("{4}", planetNames2[shortVPSignNo[ysrt][1]]).
                                    Replace("{5}", SignNames[shortVPNakshatraNo[ysrt][1] - 1]).
                                    Replace("{6}", strTime);

                                // Unlike the single-slot cases, the detail text is looked up by
                                // the slot's yoga number from shortVPYogaNo, cast to byte, instead
                                // of by the selection number.
                                sResult = varshPhal.CallVPYogaDetails(strXmlNode, (byte)shortVPYogaNo[ysrt], blnYogaDetails, LayoutMode);
                                sbDetails.Append(sResult);
                            }
                        }
                        break;
                    case 4:
                        // Same pattern as selection 3 over slots 10 to 17, but {0} to {2} are
                        // filled on the fresh template and only {3} to {5} are replaced across the
                        // whole builder.
                        for (ysrt = 10; ysrt <= 17; ysrt++)
                        {
                            if (shortVPYogaCount[ysrt] > 0)
                            {
                                strMonthStr = strVPDates[ysrt][0].Split(':');
                                strTime = AppSettings.CopyTextWithTwoFlags(strMonthStr[0], 2, LayoutMode) + TimeSeparator + AppSettings.CopyTextWithTwoFlags(strMonthStr[1], 2, LayoutMode) + TimeSeparator + AppSettings.CopyTextWithTwoFlags(strMonthStr[2], 2, LayoutMode);
                                sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail4"), ref Resources)[0]
                                    .Replace("{0}", planetNames2[shortVPSignNo[ysrt][0]])
                                    .Replace("{1}", SignNames[shortVPNakshatraNo[ysrt][0] - 1])
                                    .Replace("{2}", strTime));

                                strMonthStr = strVPDates[ysrt][1].Split(':');
                                strTime = AppSettings.CopyTextWithTwoFlags(strMonthStr[0], 2, LayoutMode) + TimeSeparator + AppSettings.CopyTextWithTwoFlags(strMonthStr[1], 2, LayoutMode) + TimeSeparator + AppSettings.CopyTextWithTwoFlags(strMonthStr[2], 2, LayoutMode);
                                sbDetails = sbDetails.Replace("{3}", planetNames2[shortVPSignNo[ysrt][1]])
                                    .Replace("{4}", SignNames[shortVPNakshatraNo[ysrt][1] - 1])
                                    .Replace("{5}", strTime);

                                sResult = varshPhal.CallVPYogaDetails(strXmlNode, (byte)shortVPYogaNo[ysrt], blnYogaDetails, LayoutMode);
                                sbDetails.Append(sResult);
                            }
                        }
                        break;
                    case 5:
                        // Selections 5 to 16 each read one fixed slot, 13 above the selection
                        // number; placeholders come from that slot's planet numbers, and the
                        // detail text is looked up by the selection number.
                        ysrt = 18;
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail5"), ref Resources)[0]
                            .Replace("{0}", planetNames2[shortVPSignNo[ysrt][0]])
                            .Replace("{1}", planetNames2[shortVPSignNo[ysrt][1]])
                            .Replace("{2}", planetNames2[shortVPSignNo[ysrt][2]]));
                        
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails.Append(sResult);
                        break;
                    case 6:
                        ysrt = 19;
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail6"), ref Resources)[0]
                            .Replace("{0}", planetNames2[shortVPSignNo[ysrt][0]])
                            .Replace("{1}", planetNames2[shortVPSignNo[ysrt][1]])
                            .Replace("{2}", planetNames2[shortVPSignNo[ysrt][2]]));
                        
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails.Append(sResult);
                        break;
                    case 7:
                        ysrt = 20;
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail7"), ref Resources)[0]
                            .Replace("{0}", planetNames2[shortVPSignNo[ysrt][0]])
                            .Replace("{1}", planetNames2[shortVPSignNo[ysrt][1]])
                            .Replace("{2}", planetNames2[shortVPSignNo[ysrt][2]]));
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        // {3} is replaced across the whole builder after the template was
                        // appended, so the slot's fourth planet lands in the template's own {3}.
                        sbDetails = sbDetails.Replace("{3}", planetNames2[shortVPSignNo[ysrt][3]]);
                        sbDetails.Append(sResult);
                        break;
                    case 8:
                        ysrt = 21;
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail8"), ref Resources)[0]
                            .Replace("{0}", planetNames2[shortVPSignNo[ysrt][0]])
                            .Replace("{1}", planetNames2[shortVPSignNo[ysrt][1]])
                            .Replace("{2}", planetNames2[shortVPSignNo[ysrt][2]]));
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails.Append(sResult);
                        break;
                    case 9:
                        ysrt = 22;
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail9"), ref Resources)[0]
                            .Replace("{0}", planetNames2[shortVPSignNo[ysrt][0]])
                            .Replace("{1}", planetNames2[shortVPSignNo[ysrt][1]])
                            .Replace("{2}", planetNames2[shortVPSignNo[ysrt][2]]));
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails.Append(sResult);
                        break;
                    case 10:
                        ysrt = 23;
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail10"), ref Resources)[0]
                            .Replace("{0}", planetNames2[shortVPSignNo[ysrt][0]])
                            .Replace("{1}", planetNames2[shortVPSignNo[ysrt][1]]));
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails.Append(sResult);
                        break;
                    case 11:
                        ysrt = 24;
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail11"), ref Resources)[0]
                            .Replace("{0}", planetNames2[shortVPSignNo[ysrt][0]])
                            .Replace("{1}", planetNames2[shortVPSignNo[ysrt][1]])
                            .Replace("{2}", planetNames2[shortVPSignNo[ysrt][2]]));
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        // Here {3} takes a name from strPrintMonthStr using the slot's first
                        // shortVPPlanetsNo value minus one, so that value is one-based.
                        sbDetails = sbDetails.Replace("{3}", strPrintMonthStr[shortVPPlanetsNo[ysrt][0] - 1]);
                        sbDetails.Append(sResult);
                        break;
                    case 12:
                        ysrt = 25;
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail12"), ref Resources)[0]
                            .Replace("{0}", planetNames2[shortVPSignNo[ysrt][0]])
                            .Replace("{1}", planetNames2[shortVPSignNo[ysrt][1]]));
                        // {2} and {3} are filled on the whole builder after appending, using the
                        // third and fourth planet numbers of slot 25.
                        sbDetails = sbDetails.Replace("{2}", planetNames2[shortVPSignNo[ysrt][2]]);
                        sbDetails = sbDetails.Replace("{3}", planetNames2[shortVPSignNo[ysrt][3]]);
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails.Append(sResult);
                        break;
                    case 13:
                        ysrt = 26;
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail13"), ref Resources)[0]
                            .Replace("{0}", planetNames2[shortVPSignNo[ysrt][0]])
                            .Replace("{1}", planetNames2[shortVPSignNo[ysrt][1]]));
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails.Append(sResult);
                        break;
                    case 14:
                        ysrt = 27;
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail14"), ref Resources)[0]
                            .Replace("{0}", planetNames2[shortVPSignNo[ysrt][0]])
                            .Replace("{1}", planetNames2[shortVPSignNo[ysrt][1]])
                            .Replace("{2}", planetNames2[shortVPSignNo[ysrt][2]]));
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails = sbDetails.Replace("{3}", planetNames2[shortVPSignNo[ysrt][3]]);
                        sbDetails.Append(sResult);
                        break;
                    case 15:
                        ysrt = 28;
                        // These two templates are appended with no placeholder substitution.
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail15"), ref Resources)[0]);
                        sbDetails.Append(sResult);
                        break;
                    case 16:
                        ysrt = 29;
                        sResult = varshPhal.CallVPYogaDetails(strXmlNode, bytSelectedMonth, blnYogaDetails, LayoutMode);
                        sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail16"), ref Resources)[0]);
                        sbDetails.Append(sResult);
                        break;
                    // Any other selection adds nothing beyond the general text.
                    default:
                        break;
                }
            }
            else
            {
                // Appended when the chosen count is zero, so the output still ends with a fixed
                // note after the general text.
                sbDetails.Append(AppSettings.ExpandResourceTemplate(Resources.GetString("VPYogaDetail17"), ref Resources)[0]);
            }


            ResetLanguage();

            // The text is published through a shared static field rather than a return value, so
            // callers read gPredictionText after this method returns.
            LeoCalc.GlobalFunction.gPredictionText = sbDetails.ToString();
        }

        
        
        /// <summary>
        /// Builds the header block of the monthly prediction page: a centered title and a notes
        /// line carrying the period dates. Both sit inside a Viewbox sized pDotsWidth × widthScale
        /// by pDotsHeight × heightScale. The outer grid is offset by the converted left and top
        /// margins and added to fixedPage.
        /// </summary>
        private void BuildMonthlyGrid(double pMarginLeft, double pMarginRight, double pMarginTop,
            double pMarginBottom, double pDotsWidth, double pDotsHeight)
        {
            double dblMarginLeft = pMarginLeft;
            double dblMarginTop = pMarginTop;
            double dblMarginRight = pMarginRight;
            double dblMarginBottom = pMarginBottom;
            // Reset to zero on each call.
            BaseOffset = 0;

            // Called first, ahead of every read of ScaleFactor, widthScale and heightScale in this
            // method.
            ComputeScaledLayout(pDotsWidth, pDotsHeight);
            double dblScaling = ScaleFactor;
            // Only the font scale is capped: with ScaleFactor 1.5 and MaxScale 1.2 the fonts use
            // 1.2, while the grid sizes below use widthScale and heightScale directly.
            if (ScaleFactor > MaxScale)
            {
                dblScaling = MaxScale;
            }
            // Sizes are truncated to int: ValueSize 14, Padding 2 and scaling 1.2 give 19.2,
            // stored as 19.
            headerFontSize = (int)((ValueSize + Padding) * dblScaling);
            TitleFontSize = (int)((baseTitleSize + Padding) * dblScaling);
            ValueFontSize = (int)((baseTitleSize + Padding) * dblScaling);
            // A nonzero LayoutMode drops 4 points before scaling: baseTitleSize 12, Padding 2 and
            // scaling 1.2 give a title size of 16 (16.8 truncated) and a value size of 12.
            if (LayoutMode != 0)
            {
                ValueFontSize = (int)((baseTitleSize - 4 + Padding) * dblScaling);
            }
            // Only left and top pass through ToPageX and ToPageY with the heading offsets added;
            // right and bottom margins are used as given.
            double pLeft = ToPageX(dblMarginLeft + headingOffsetX);
            double pTop = ToPageY(dblMarginTop + headingOffsetY);

            Grid grdLeoPrint = new Grid();
            grdLeoPrint.RowDefinitions.Add(new RowDefinition());
            grdLeoPrint.ColumnDefinitions.Add(new ColumnDefinition());

            // The Viewbox matches both grids in size and uses Stretch.Uniform, so the data grid
            // scales to fit while keeping its proportions, aligned left.
            Viewbox vboxLeoPrint = new Viewbox();

            grdLeoPrint.Margin = new Thickness(pLeft, pTop, dblMarginRight, dblMarginBottom);
            grdLeoPrint.Width = pDotsWidth * widthScale;
            grdLeoPrint.Height = pDotsHeight * heightScale;
            grdLeoPrint.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            Grid.SetRow(vboxLeoPrint, 0);
            Grid.SetColumn(vboxLeoPrint, 0);

            vboxLeoPrint.Width = pDotsWidth * widthScale;
            vboxLeoPrint.Height = pDotsHeight * heightScale;
            vboxLeoPrint.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            vboxLeoPrint.Stretch = System.Windows.Media.Stretch.Uniform;

            Grid grdLeoPrintData = new Grid();
            grdLeoPrintData.Width = pDotsWidth * widthScale;
            grdLeoPrintData.Height = pDotsHeight * heightScale;
            grdLeoPrintData.ColumnDefinitions.Add(new ColumnDefinition());

            TextBlock txtTextValue;

            //row = 0
            int yRowNo = -1;

            // yRowNo starts at -1 and is raised as each row definition is added, so it always
            // names the row just created.
            grdLeoPrintData.RowDefinitions.Add(new RowDefinition());
            yRowNo += 1;
            string strTextValue = "";
            string strDateValue = "";

            // The header lookup is keyed by monthOffset + 1, so an offset of 0 asks for entry 1.
            strTextValue = LeoCalc.GlobalFunction.GetTable_Header("Monthly_Prediction", LayoutMode, (byte)(monthOffset + 1));
            // Font families and text styles come from this loaded theme, while foreground colors
            // are read from AppSettings.WebTheme.
            PrintTheme theme = AppSettings.LoadWebThemeStyle();

            //Header 1
            txtTextValue = new TextBlock();
            txtTextValue.FontSize = headerFontSize;
            txtTextValue.FontFamily = theme.ThemeFontFamily09;
            txtTextValue.FontWeight = GetFontWeight(theme.ThemeTextStyle09);
            txtTextValue.FontStyle = GetFontStyle(theme.ThemeTextStyle09);
            txtTextValue.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            txtTextValue.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            txtTextValue.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            Grid.SetRow(txtTextValue, yRowNo);
            Grid.SetColumn(txtTextValue, 0);
            txtTextValue.Text = strTextValue;
            grdLeoPrintData.Children.Add(txtTextValue);

            Run strRun;
            List<Run> lstRuns = new List<Run>();
            // Notes text is split on single spaces. A token that both starts with '<' and ends
            // with '>' is a placeholder; anything else prints as a word plus a trailing space.
            // Consecutive spaces yield empty tokens, which become single-space runs.
            strTextValue = LeoCalc.GlobalFunction.GetTable_Notes("Monthly_Prediction", LayoutMode, (byte)0);

            foreach (string strTValue in strTextValue.Split(' '))
            {
                // A token with trailing punctuation, such as '<ToDate>.', fails EndsWith and is
                // printed literally.
                if (!strTValue.StartsWith("<") || !strTValue.EndsWith(">"))
                {
                    strRun = new Run();
                    strRun.FontSize = TitleFontSize;
                    strRun.FontFamily = theme.ThemeFontFamily06;
                    strRun.Text = strTValue + " ";
                    strRun.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                    lstRuns.Add(strRun);
                }
                else
                {
                    // <FromDate> prints the birth date and time from VarshPhalSet and <ToDate>
                    // prints toDate and toTime. Any other bracketed token reuses strDateValue from
                    // the previous placeholder, or an empty string if none came before.
                    if (strTValue == "<FromDate>")
                    {
                        strDateValue = LeoCalc.GlobalFunction.VarshPhalSet.DOB.DateToStr() + " " + LeoCalc.GlobalFunction.VarshPhalSet.TOB.TimeToStrFull() + " ";
                    }
                    else if (strTValue == "<ToDate>")
                    {
                        strDateValue = toDate.DateToStr() + " " + toTime.TimeToStrFull() + " ";
                    }
                    // Date runs use ThemeFontFamily21 and ValueFontSize, so they can differ in
                    // face and size from the surrounding words.
                    strRun = new Run();
                    strRun.FontFamily = theme.ThemeFontFamily21;
                    strRun.Text = strDateValue;
                    strRun.FontSize = ValueFontSize;
                    strRun.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                    lstRuns.Add(strRun);
                }
            }

            //row = 1
            grdLeoPrintData.RowDefinitions.Add(new RowDefinition());
            yRowNo += 1;

            //Header 2
            txtTextValue = new TextBlock();
            // This TextBlock sets no font size or color of its own; each run carries those, and
            // only weight and style come from ThemeTextStyle06.
            txtTextValue.FontWeight = GetFontWeight(theme.ThemeTextStyle06);
            txtTextValue.FontStyle = GetFontStyle(theme.ThemeTextStyle06);
            txtTextValue.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            txtTextValue.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            Grid.SetRow(txtTextValue, yRowNo);
            Grid.SetColumn(txtTextValue, 0);
            // Runs are added in token order, so the line reads as in the notes text.
            foreach (Run runItem in lstRuns)
            {
                txtTextValue.Inlines.Add(runItem);
            }
            grdLeoPrintData.Children.Add(txtTextValue);
            
            // The data grid goes inside the Viewbox, which goes inside the outer grid; that outer
            // grid is the only element this method adds to fixedPage, and each call adds another
            // one.
            vboxLeoPrint.Child = grdLeoPrintData;
            grdLeoPrint.Children.Add(vboxLeoPrint);
            fixedPage.Children.Add(grdLeoPrint);
        }
    }
}
