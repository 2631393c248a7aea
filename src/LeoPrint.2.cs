/*
 * Builds print-page blocks for a birth report, with scaling and fonts fitted to the space each
 * block gets. Both methods reset BaseOffset and call ComputeScaledLayout before reading the scale
 * fields or calling ToPageX/ToPageY, so that order must be kept. The birth-details method takes a
 * Hindi resource template, replaces its placeholder tags and resolves its inline If/Else/Endif
 * blocks with values from GlobalFunction.ActiveSet and the Panchang, Teva and dasha calculators.
 * It then splits the text into styled runs. The chart method stacks a heading over a LeoChart.
 * Each block ends up as a child of fixedPage.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using LeoCalc;
using System.Resources;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint
    {
        /// <summary>
        /// Fills the birth-details text template and adds it to fixedPage as one wrapped, justified
        /// TextBlock inside a StackPanel. It sets the shared font size fields as a side effect, so
        /// later code reading them sees this block's sizes.
        /// </summary>
        private void AddBirthDetailsBlock(double left, double right, double top, double bottom, double width, double height)
        {
            double num1 = left, num2 = right, num3 = bottom;
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            double num4 = this.ToPageX(num1);
            double num5 = this.ToPageY(top);
            double num6 = this.widthScale;
            // The font scale is the larger of the two axis scales. For example, widthScale 0.8 and
            // heightScale 1.2 give 1.2, and Padding 1 then gives a body size of (1 + 19) * 1.2 =
            // 24.
            if (this.heightScale > this.widthScale) num6 = this.heightScale;
            this.bodyFontSize = (int)((((double)this.Padding + 19) * num6));
            this.TitleFontSize = (int)((22 * num6));

            // headerFontSize is only written when the body size is clamped to 10 or 26. Between
            // those bounds it keeps whatever value it already had.
            if (this.bodyFontSize < 10)
            {
                this.bodyFontSize = 10;
                this.headerFontSize = 16;
                this.TitleFontSize = 12;
            }
            else if (this.bodyFontSize > 26)
            {
                this.bodyFontSize = 26;
                this.headerFontSize = 36;
                this.TitleFontSize = 30;
            }
            this.ValueFontSize = bodyFontSize - 3;


            StackPanel p1 = new StackPanel();
            p1.Width = width * widthScale;
            p1.Height = height * heightScale;
            p1.Margin = new Thickness(num4, num5, num2, num3);
            p1.VerticalAlignment = VerticalAlignment.Top;
            p1.HorizontalAlignment = HorizontalAlignment.Stretch;
            // Every label array below comes from the same Hindi resource set. Placeholders are
            // later indexed straight into these arrays, so an index past an array's end throws.
            ResourceManager rm = AppSettings.CreateResourceManager("Hindi");

            /* Get all translatons */
            string c1 = "";
            string text1 = AppSettings.ExpandResourceTemplate(rm.GetString("PrnTevaHindiStr"), ref rm)[0];
            string[] strArray = AppSettings.ExpandResourceTemplate(rm.GetString("AstroPlanetNm"), ref rm);
            string[] signs = AppSettings.ExpandResourceTemplate(rm.GetString("AstroRasiNm"), ref rm);
            string[] nakshatras = AppSettings.ExpandResourceTemplate(rm.GetString("AstroNakshatraNm"), ref rm);
            string[] yogas = AppSettings.ExpandResourceTemplate(rm.GetString("AstroYogaNm"), ref rm);
            string[] karans = AppSettings.ExpandResourceTemplate(rm.GetString("AstroKaranNm"), ref rm);
            string[] gans = AppSettings.ExpandResourceTemplate(rm.GetString("AstroGanNm"), ref rm);
            string[] nadis = AppSettings.ExpandResourceTemplate(rm.GetString("AstroNadiNm"), ref rm);
            string[] days = AppSettings.ExpandResourceTemplate(rm.GetString("AstroVaranNm"), ref rm);
            string[] vargas = AppSettings.ExpandResourceTemplate(rm.GetString("AstroVargaNm"), ref rm);
            string[] yonis = AppSettings.ExpandResourceTemplate(rm.GetString("AstroYoniNm"), ref rm);
            string[] alphabets = AppSettings.ExpandResourceTemplate(rm.GetString("AstroAlphabetNm"), ref rm);
            string[] alphabetsM = AppSettings.ExpandResourceTemplate(rm.GetString("AstroAlphabetNmM"), ref rm);
            string[] alphabetsF = AppSettings.ExpandResourceTemplate(rm.GetString("AstroAlphabetNmF"), ref rm);
            string[] yunjas = AppSettings.ExpandResourceTemplate(rm.GetString("AstroYunjaNm"), ref rm);
            string[] hansaks = AppSettings.ExpandResourceTemplate(rm.GetString("AstroHansakNm"), ref rm);
            string[] mahs = AppSettings.ExpandResourceTemplate(rm.GetString("AstroMahNm"), ref rm);
            string[] selectedDays = AppSettings.ExpandResourceTemplate(rm.GetString("AstroDayNm"), ref rm);
            string[] wearingStones = AppSettings.ExpandResourceTemplate(rm.GetString("AstroDayNm3"), ref rm);
            string[] ayans = AppSettings.ExpandResourceTemplate(rm.GetString("AstroAyanNm"), ref rm);
            string[] seasons = AppSettings.ExpandResourceTemplate(rm.GetString("AstroSeasonNm"), ref rm);
            string[] pakshas = AppSettings.ExpandResourceTemplate(rm.GetString("AstroPakshaNm"), ref rm);
            string[] houses = AppSettings.ExpandResourceTemplate(rm.GetString("AstroHouseNm"), ref rm);

            // Day and month are zero-padded to two digits, so 5 March is written as 05 and 03, and
            // the year is written in full.
            text1 = text1.Replace("<DOB(Day)>", String.Format("{0:D2}", GlobalFunction.ActiveSet.DOB.Day)).Replace("<DOB(Month)>", String.Format("{0:D2}", GlobalFunction.ActiveSet.DOB.Month)).Replace("<DOB(Year)>", GlobalFunction.ActiveSet.DOB.Year.ToString());

            double num7 = this.astronomy.SunRise(GlobalFunction.ActiveSet.DayNum);
            double num8 = this.astronomy.SunSet(GlobalFunction.ActiveSet.DayNum);
            DtType dt;
            dt = new DtType();
            dt.NumToDateType(num7);
            // The weekday index is DayNum, shifted by dZone/360 and TCor/24 and less one, taken
            // modulo 7, so it falls between 0 and 6.
            short index1 = (short)(DegreeFormatter.Modulo(GlobalFunction.ActiveSet.DayNum + (GlobalFunction.ActiveSet.dZone / 360.0 - GlobalFunction.ActiveSet.TCor / 24.0) - 1.0, 7.0));
            short index2 = 0;
            // When the sunrise date falls on the birth day, one day name is used. Otherwise the
            // previous weekday is joined before it with Separator2, and index 0 wraps back to 6.
            if (dt.Day == GlobalFunction.ActiveSet.DOB.Day) c1 = selectedDays[index1];
            else
            {
                if (index1 == 0) index2 = (short)6;
                else index2 = (short)(index1 - 1);
                c1 = selectedDays[index2] + Separator2 + selectedDays[index1];
            }
            text1 = text1.Replace("<DayNm(<Day>)>", c1);

            // The inline condition is resolved by hand. The template must contain this exact
            // marker, followed by an <Else> and an <Endif>, or the Substring calls get negative
            // values and throw.
            c1 = "<IF(<TOB(0)>>=<SunRise(0)> and <TOB(0)><=<SunSet(0)>)>"; ;
            int startIndex = c1.Length; int ss1 = text1.IndexOf(c1);
            // When DayNum lies between sunrise and sunset, the text between the marker and <Else>
            // is kept. Otherwise the text between <Else> (6 characters) and <Endif> is kept.
            // Everything after <Endif> (7 characters) follows. Only the first <Else> and <Endif>
            // in the whole string are used, so this block must come before any other.
            if (GlobalFunction.ActiveSet.DayNum >= num7 && GlobalFunction.ActiveSet.DayNum <= num8) text1 = text1.Substring(0, ss1) + text1.Substring(ss1 + startIndex, text1.IndexOf("<Else>") - (ss1 + startIndex)) + text1.Substring(text1.IndexOf("<Endif>") + 7);
            else text1 = text1.Substring(0, ss1) + text1.Substring(text1.IndexOf("<Else>") + 6, text1.IndexOf("<Endif>") - (text1.IndexOf("<Else>") + 6)) + text1.Substring(text1.IndexOf("<Endif>") + 7);


            text1 = text1.Replace("<TOB(Hour)>", String.Format("{0:D2}", GlobalFunction.ActiveSet.TOB.Hour)).Replace("<TOB(Minute)>", String.Format("{0:D2}", GlobalFunction.ActiveSet.TOB.Minute));
            TmType lmt = new TmType();
            // lmt is first filled with the local time of birth from the day count of DOB and TOB.
            // It is then reused for the sunrise time.
            lmt.NumToLMT(astronomy.Days(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB));
            text1 = text1.Replace("<LocalTime(Deg)>", String.Format("{0:D2}", lmt.Hour)).Replace("<LocalTime(Min)>", String.Format("{0:D2}", lmt.Minute));
            lmt.NumToTimeType(num7);
            text1 = text1.Replace("<Sunrise(Deg)>", String.Format("{0:D2}", lmt.Hour)).Replace("<Sunrise(Min)>", String.Format("{0:D2}", lmt.Minute));

            // Each direction label is looked up by the index GlobalFunction.DirectionLbl returns
            // for that coordinate's direction. The full-name list is expanded again for each of
            // the three lookups.
            text1 = text1.Replace("<Longitude(DIR)>", AppSettings.ExpandResourceTemplate(rm.GetString("DirectionLabelsFullNm"), ref rm)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Longitude.Direction)]);
            text1 = text1.Replace("<Latitude(DIR)>", AppSettings.ExpandResourceTemplate(rm.GetString("DirectionLabelsFullNm"), ref rm)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Latitude.Direction)]);
            text1 = text1.Replace("<Zone(DIR)>", AppSettings.ExpandResourceTemplate(rm.GetString("DirectionLabelsFullNm"), ref rm)[(int)GlobalFunction.DirectionLbl(GlobalFunction.ActiveSet.Zone.Direction)]);

            DegreeFormatter df = new DegreeFormatter();
            int vik, mm1, mm2;
            short split_by_90 = 0, split_by_60 = 0;
            double y4 = 0;

            Panchang afterCalendarChange;
            double[] d5, d6;
            afterCalendarChange = new Panchang();

            // This is the Sun's longitude with Dayan added, kept in the range 0 to 360.
            y4 = DegreeFormatter.Modulo(GlobalFunction.ActiveSet.PlanetDegree[1] + GlobalFunction.ActiveSet.Dayan, 360);
            // Shifting by 90 and dividing splits the circle into two 180-degree halves, numbered 1
            // and 2, and six 60-degree parts, numbered 1 to 6. For example, y4 = 100 gives 190,
            // which becomes 2 and 4 after truncation.
            split_by_90 = (short)(DegreeFormatter.Modulo(y4 + 90, 360) / 180 + 1);
            split_by_60 = (short)(DegreeFormatter.Modulo(y4 + 90, 360) / 60 + 1);

            afterCalendarChange.CallPanchangCalc(GlobalFunction.ActiveSet.DOB, out d5, out d6);
            int k3, k4, k5, k6, k7;
            afterCalendarChange.CallAfterCalanderChange(GlobalFunction.ActiveSet.DOB, out vik, out k3, out k4, out k5, out k6, out k7);
            // The cycle index is (k4 + 9) modulo 60, so it falls between 0 and 59. For example, k4
            // = 2080 gives 49.
            int samvatar = Convert.ToInt32(DegreeFormatter.Modulo(k4 + 9, 60));
            text1 = text1.Replace("<VikramiSamvat>", k4.ToString()).Replace("<Saka>", k5.ToString());
            text1 = text1.Replace("<Samvatsar>", AppSettings.ExpandResourceTemplate(rm.GetString("SamvatsarNm"), ref rm)[samvatar]);
            text1 = text1.Replace("<AyanNm(<SunPosition-Ayan>)>", ayans[split_by_90 - 1]).Replace("<SeasonNm(<Season>)>", seasons[split_by_60 - 1]);
            // k6 and vik are 1-based here. vik is overwritten further down by the seconds output
            // of ToDegMinSec.
            text1 = text1.Replace("<MahNm(<Mah>)>", mahs[k6 - 1]).Replace("<PakshaNm(<Paksh>)>", pakshas[vik - 1]);

            // Within d5, elements 4, 6, 7, 9, 12, 14 and 17 supply the values shown. The first
            // three elements of d6 are ending times, split into degree and minute parts by
            // ToDegMinSec.
            text1 = text1.Replace("<TithiAtSunrise>", d5[4].ToString());
            df.ToDegMinSec(d6[0], out mm1, out mm2, out vik);
            text1 = text1.Replace("<TithiEndingTime-Ghati(Deg)>", mm1.ToString()).Replace("<TithiEndingTime-Ghati(Min)>", mm2.ToString());

            text1 = text1.Replace("<TithiAtBirth>", d5[6].ToString());
            text1 = text1.Replace("<StoneWearingDayNm(<Day>)>", wearingStones[(int)d5[7]]);
            text1 = text1.Replace("<NakshatraNm(<NakshatraAtSunRise>)>", nakshatras[(int)d5[9]]);
            df.ToDegMinSec(d6[1], out mm1, out mm2, out vik);
            text1 = text1.Replace("<NakshatraEndingTime-Ghati(Deg)>", mm1.ToString()).Replace("<NakshatraEndingTime-Ghati(Min)>", mm2.ToString());
            byte[] communal;
            Teva teva0 = new Teva();
            // communal is a byte array of indices. Most are 0-based, but element 5 (the charan) is
            // 1-based, which is why it is shifted by one when indexing houses.
            teva0.CallAvakhadaCalc(out communal);
            text1 = text1.Replace("<NakshatraNm(<Nakshatra>)>", nakshatras[(int)communal[4]].ToString());
            text1 = text1.Replace("<PositionNm(<Charan>)>", houses[communal[5] - 1].ToString());

            text1 = text1.Replace("<YogaNm(<YogaAtSunRise>)>", yogas[(int)d5[12]]);
            df.ToDegMinSec(d6[2], out mm1, out mm2, out vik);
            text1 = text1.Replace("<YogaEndingTime-Ghati(Deg)>", mm1.ToString()).Replace("<YogaEndingTime-Ghati(Min)>", mm2.ToString());

            text1 = text1.Replace("<YogaNm(<YogaAtBirth>)>", yogas[(int)d5[14]]);
            text1 = text1.Replace("<KaranNm(<KaranAtBirth>)>", karans[(int)d5[17]]);

            // The sunrise-to-sunset span is scaled by 2.5 to give the day length shown in ghati.
            // For example, a span of 12 gives 30.
            double y16 = (astronomy.TimeNum(num8) - astronomy.TimeNum(num7)) * 2.5;
            df.ToDegMinSec(y16, out mm1, out mm2, out vik);
            text1 = text1.Replace("<DayDuration-Ghati(Deg)>", mm1.ToString()).Replace("<DayDuration-Ghati(Min)>", mm2.ToString());

            text1 = text1.Replace("<RasiNm(<Rasi>)>", signs[(int)communal[2]]).Replace("<YoniNm(<Yoni>)>", yonis[(int)communal[10]]);
            text1 = text1.Replace("<GanNm(<Gan>)>", gans[(int)communal[9]]).Replace("<VaranNm(<Varan>)>", days[(int)communal[12]]);
            text1 = text1.Replace("<VargaNm(<Varga>)>", vargas[(int)communal[14]]).Replace("<YunjaNm(<Yunja>)>", yunjas[(int)communal[15]]);
            text1 = text1.Replace("<HansakNm(<Hansak>)>", hansaks[(int)communal[16]]).Replace("<NadiNm(<Nadi>)>", nadis[(int)communal[11]]);
            // Rasi is 1-based, so the Sun's sign uses Rasi[1] - 1.
            text1 = text1.Replace("<RasiNm(<SunSign>)>", signs[GlobalFunction.ActiveSet.Rasi[1] - 1]);
            // Reducing the Sun's degree modulo 30 gives its position within the sign, without
            // Dayan. For example, 75.5 becomes 15.5, which prints as 15, 30 and 0.
            y16 = DegreeFormatter.Modulo(GlobalFunction.ActiveSet.PlanetDegree[1], 30);
            df.ToDegMinSec(y16, out mm1, out mm2, out vik);
            text1 = text1.Replace("<SunDegree(Deg)>", mm1.ToString()).Replace("<SunDegree(Min)>", mm2.ToString()).Replace("<SunDegree(Sec)>", vik.ToString());
            y16 = astronomy.TimeToGhati(GlobalFunction.ActiveSet.DOB, GlobalFunction.ActiveSet.TOB);
            df.ToDegMinSec(y16, out mm1, out mm2, out vik);
            text1 = text1.Replace("<TimeInGhati(Deg)>", mm1.ToString()).Replace("<TimeInGhati(Min)>", mm2.ToString());
            text1 = text1.Replace("<RasiNm(<Ascendant>)>", signs[(int)communal[0]]);

            /* SEX */
            c1 = "<If(<Sex>=0)>"; startIndex = c1.Length;
            // The first two Sex conditionals are resolved one after another. Each pass looks up
            // the first remaining marker, <Else> and <Endif>, which belong to the current block
            // because the previous block has already been removed.
            for (int i2 = 0; i2 < 2; i2++)
            {
                ss1 = text1.IndexOf(c1);
                if (GlobalFunction.ActiveSet.Sex == 0) text1 = text1.Substring(0, ss1) + text1.Substring(ss1 + startIndex, text1.IndexOf("<Else>") - (ss1 + startIndex)) + text1.Substring(text1.IndexOf("<Endif>") + 7);
                else text1 = text1.Substring(0, ss1) + text1.Substring(text1.IndexOf("<Else>") + 6, text1.IndexOf("<Endif>") - (text1.IndexOf("<Else>") + 6)) + text1.Substring(text1.IndexOf("<Endif>") + 7);
            }
            // The name alphabet is filled in before the third Sex conditional is resolved. Then
            // only the placeholder in the kept branch is replaced, using the male list for Sex 0
            // and the female list otherwise.
            text1 = text1.Replace("<Name-AlphabetNm(<NameAlphabet>)>", alphabets[communal[17]]);
            c1 = "<If(<Sex>=0)>"; startIndex = c1.Length; ss1 = text1.IndexOf(c1);
            if (GlobalFunction.ActiveSet.Sex == 0)
            {
                text1 = text1.Substring(0, ss1) + text1.Substring(ss1 + startIndex, text1.IndexOf("<Else>") - (ss1 + startIndex)) + text1.Substring(text1.IndexOf("<Endif>") + 7);
                text1 = text1.Replace("<Name-StringM(<NameAlphabet>)>", alphabetsM[communal[17]]);
            }
            else
            {
                text1 = text1.Substring(0, ss1) + text1.Substring(text1.IndexOf("<Else>") + 6, text1.IndexOf("<Endif>") - (text1.IndexOf("<Else>") + 6)) + text1.Substring(text1.IndexOf("<Endif>") + 7);
                text1 = text1.Replace("<Name-StringF(<NameAlphabet>)>", alphabetsF[communal[17]]);
            }
            communal = null;

            // The Ghatak results overwrite communal. In this array the month index is used
            // 0-based, unlike k6 above. The prahar, at element 8, is 1-based. The three tithi
            // numbers, at elements 1 to 3, are joined with Separator2.
            teva0.CallGhatakCalc(out communal);
            string text3 = text1.Replace("<MahNm(<Ghatak.Month>)>", mahs[communal[0]]).Replace("<Ghatak.Tithi>(TITHI)", communal[1] + Separator2 + communal[2] + Separator2 + communal[3]);
            text1 = text3.Replace("<StoneWearingDayNm(<Ghatak.Day>)>", wearingStones[communal[4]]).Replace("<NakshatraNm(<Ghatak.Nakshatra>)>", nakshatras[communal[5]]);
            text1 = text1.Replace("<YogaNm(<Ghatak.Yoga>)>", yogas[communal[6]]).Replace("<KaranNm(<Ghatak.Karan>)>", karans[communal[7]].ToString());
            text1 = text1.Replace("<PositionNm(<Ghatak.Prahar>)>", houses[communal[8] - 1]).Replace("<RasiNm(<Ghatak.Moon>)>", signs[communal[12]].ToString());

            LeoDashaDisplay leoDashaDisplay;
            leoDashaDisplay = new LeoDashaDisplay();
            // The four outputs are used, in order, as days, months, years and the planet index of
            // the remaining dasha. ss1 and vik are reused here as plain out variables.
            leoDashaDisplay.GetDashaDateParts(out mm1, out mm2, out vik, out ss1);
            text1 = text1.Replace("<BalenceOfDasha-Year>", vik.ToString()).Replace("<BalenceOfDasha-Month>", mm2.ToString()).Replace("<BalenceOfDasha-Day>", mm1.ToString());
            text1 = text1.Replace("<PlanetNm(<BalenceOfDasha-Planet>)>", strArray[ss1]);


            // value and store are parallel arrays: each tag at a given position is printed with
            // the string at the same position in store.
            string[] value = { "<Name>", "<City>", "<Caste>", "<Gotra>", "<GrandFatherName>", "<FatherName>", "<MotherName>", "<Latitude>", "<Longitude>", "<Zone>" };
            string[] store = { LeoCalc.GlobalFunction.ActiveSet.Name, LeoCalc.GlobalFunction.ActiveSet.City, AppSettings.DefaultStyleCache.Caste, AppSettings.DefaultStyleCache.Gotra, AppSettings.DefaultStyleCache.GrandFatherName, AppSettings.DefaultStyleCache.FatherName, AppSettings.DefaultStyleCache.MotherName, LeoCalc.GlobalFunction.ActiveSet.Latitude.LatLongToStrShort(), LeoCalc.GlobalFunction.ActiveSet.Longitude.LatLongToStrShort(), LeoCalc.GlobalFunction.ActiveSet.Zone.LatLongToStrShort() };

            // The text block takes the panel's full size and wraps and justifies all the runs
            // added below.
            TextBlock textBlock1 = new TextBlock();
            textBlock1.Width = p1.Width;
            textBlock1.Height = p1.Height;
            textBlock1.TextWrapping = TextWrapping.Wrap;
            textBlock1.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            textBlock1.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            textBlock1.TextAlignment = System.Windows.TextAlignment.Justify;

            // The birth-details block uses the first heading in the list. The chart block picks
            // later entries.
            c1 = AppSettings.ExpandResourceTemplate(rm.GetString("PrnTevaStrHeading"), ref rm)[0];

            TextBlock runHead = new TextBlock();
            runHead.FontFamily = this.Fonts.ThemeFontFamily23;
            runHead.Width = p1.Width;
            runHead.Text = c1 + "\r\n";
            runHead.TextWrapping = TextWrapping.Wrap;
            runHead.TextAlignment = System.Windows.TextAlignment.Center;
            runHead.FontSize = this.TitleFontSize;
            runHead.FontWeight = FontWeights.Bold;
            runHead.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            // The heading is added as a UI element inside the inline collection, so it sits on its
            // own centred line above the body runs.
            textBlock1.Inlines.Add(runHead);

            string pattern1 = "(<Bold>)|(<Name>)|(<City>)|(<Caste>)|(<Gotra>)|(<GrandFatherName>)|(<FatherName>)|(<MotherName>)|(<Latitude>)|(<Longitude>)|(<Zone>)";
            // Because each tag in the pattern is a capturing group, Regex.Split keeps the matched
            // tags as separate items between the text pieces. Where two tags are adjacent, an
            // empty piece appears between them.
            string[] result = System.Text.RegularExpressions.Regex.Split(text1, pattern1);
            foreach (string s1 in result)
            {
                // Tag items and empty pieces both pass this substring test against the pattern.
                // Only the ten value tags produce a run, so <Bold> markers and empty pieces add
                // nothing.
                if (pattern1.Contains(s1))
                {
                    Run run = new System.Windows.Documents.Run();
                    run.FontFamily = this.Fonts.ThemeFontFamily21;
                    for (int j = 0; j < value.Length; j++)
                    {
                        if (s1 == value[j])
                        {
                            // An empty value is replaced with an underline so that a blank field
                            // can be filled in by hand. store is changed in place.
                            if (store[j] == "") store[j] = "__________________";
                            run.Text = store[j];
                            run.FontSize = ValueFontSize;
                            run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
                            textBlock1.Inlines.Add(run);
                        }
                    }
                }
                else if (s1.Contains("</Bold>"))
                {
                    Run run = new System.Windows.Documents.Run();
                    run.FontFamily = this.Fonts.ThemeFontFamily23;
                    run.Text = s1.Substring(0, s1.IndexOf("</Bold>"));
                    run.FontSize = this.bodyFontSize;
                    run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                    textBlock1.Inlines.Add(run);
                    run = new System.Windows.Documents.Run();
                    run.FontFamily = this.Fonts.ThemeFontFamily23;
                    run.Text = s1.Substring(s1.IndexOf("</Bold>") + 7);
                    run.FontSize = this.bodyFontSize;
                    run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
                    textBlock1.Inlines.Add(run);
                }
                else
                {
                    Run run = new System.Windows.Documents.Run();
                    run.FontFamily = this.Fonts.ThemeFontFamily23;
                    run.Text = s1;
                    run.FontSize = this.bodyFontSize;
                    run.Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor27);
                    textBlock1.Inlines.Add(run);
                }
            }
            p1.Children.Add(textBlock1);
            this.fixedPage.Children.Add(p1);
        }

        /// <summary>
        /// Adds a titled chart to fixedPage. A grid placed by the page margins holds a title row
        /// above a stretched LeoChart.
        /// </summary>
        private void AddChartBlock(byte chartCode, byte style, double left, double right, double top, double bottom, double width, double height)
        {
            double num1 = left, num2 = right, num3 = bottom;
            this.BaseOffset = 0;
            this.ComputeScaledLayout(width, height);
            double num4 = this.ToPageX(num1);
            double num5 = this.ToPageY(top);
            // The font scale is the larger of ScaleFactor and MaxScale. Values below 1 become 1,
            // values above 1 but below 1.6 become 1.6, and values above 2.8 become 2.8. For
            // example, 1.2 becomes 1.6 and 3.0 becomes 2.8, while exactly 1 stays 1.
            double num6 = this.ScaleFactor;
            if (this.MaxScale > this.ScaleFactor) num6 = this.MaxScale;
            if (num6 < 1) num6 = 1;
            else if (num6 > 1 && num6 < 1.6) num6 = 1.6; else if (num6 > 2.8) num6 = 2.8;
            this.bodyFontSize = (int)((((double)this.BaseBodyFontSize + this.Padding) * num6));


            ResourceManager rm = AppSettings.CreateResourceManager("Hindi");
            int n = 1;
            // chartCode 64 uses the third heading in the list, and every other code uses the
            // second.
            if (chartCode == 64) n = 2;
            string strHead = AppSettings.ExpandResourceTemplate(rm.GetString("PrnTevaStrHeading"), ref rm)[n];

            //Grid Container
            Grid gridContainer = new Grid();
            RowDefinition row0 = new RowDefinition();
            // The title row is fixed at the body font size plus 2. The second row is left at its
            // default star height, so the chart takes all the remaining space.
            row0.Height = new GridLength((double)(bodyFontSize + 2));
            gridContainer.RowDefinitions.Add(row0);
            gridContainer.RowDefinitions.Add(new RowDefinition());
            gridContainer.ColumnDefinitions.Add(new ColumnDefinition());

            TextBlock tBlock;

            StackPanel stackPanel = new StackPanel();
            Grid grid1 = new Grid();
            grid1.RowDefinitions.Add(new RowDefinition());
            grid1.ColumnDefinitions.Add(new ColumnDefinition());
            Viewbox viewBox1 = new Viewbox();
            grid1.Margin = new Thickness(num4, num5, num2, num3);
            grid1.Width = width * widthScale;
            grid1.Height = height * heightScale;
            grid1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;

            Grid.SetRow(gridContainer, 0);
            Grid.SetColumn(gridContainer, 0);
            Viewbox topViewBox = new Viewbox();
            StackPanel topStackPanel = new StackPanel();
            tBlock = new TextBlock();
            tBlock.FontSize = this.bodyFontSize;
            tBlock.FontFamily = this.Fonts.ThemeFontFamily23;
            tBlock.FontWeight = System.Windows.FontWeights.Bold;
            tBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            tBlock.VerticalAlignment = VerticalAlignment.Center;
            tBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
            tBlock.Margin = new Thickness(0, 0, 0, 2);// Seperate The Top title from the kundli using this margin
            tBlock.Text = strHead;
            topStackPanel.Children.Add(tBlock);
            // A Uniform Viewbox shrinks or grows the title to fit its row without distorting it.
            topViewBox.Stretch = Stretch.Uniform;
            Grid.SetRow(topViewBox, 0);
            Grid.SetColumn(topViewBox, 0);
            topViewBox.Child = topStackPanel;
            gridContainer.Children.Add(topViewBox);

            /* Below will be the kundli */

            bool sq, sv;
            // Degree and dignity display follow the application flags only for chart codes 65 and
            // 0. Every other code shows neither.
            if (chartCode == 65 || chartCode == 0) { sq = AppSettings.SaveRequiredFlag; sv = AppSettings.ExitRequestedFlag; }
            else { sq = false; sv = false; }


            stackPanel = new StackPanel();
            viewBox1 = new Viewbox();
            Grid.SetRow(viewBox1, 1);
            Grid.SetColumn(viewBox1, 0);
            // A Fill stretch lets the chart take the full cell, even if that changes its aspect
            // ratio.
            viewBox1.Stretch = Stretch.Fill;
            LeoChart leoChart;
            leoChart = new LeoChart();
            leoChart.SetChartWidth((width * widthScale));

            // The chart height leaves out the title row before scaling, while the stored height
            // keeps the full block. For example, height 200, body size 14 and heightScale 1.5 give
            // a chart height of 276 and a stored height of 300.
            leoChart.SetChartHeight((height - (bodyFontSize + 2)) * heightScale);

            leoChart.SetStoredHeight((height * heightScale));
            leoChart.SetMarginX(0);
            leoChart.SetMarginY(0);
            leoChart.HideBorder = true;
            leoChart.ShowDegrees = sq;
            leoChart.ShowDignities = sv;
            leoChart.SetChartTitle(chartTitle);
            leoChart.SetChartSubtitle("");

            leoChart.SetVarshPhal(varshPhal);
            leoChart.SetOffsetDegrees(this.Padding);
            leoChart.SetPackageType(GlobalFunction.gPackageType);
            leoChart.SetLanguage(1);
            leoChart.SetChartStyle((style));
            leoChart.SetDisplayMode(chartStyle);

            leoChart.SetChartCode(chartCode);

            stackPanel.Children.Add(leoChart);
            stackPanel.VerticalAlignment = VerticalAlignment.Stretch;
            // The themed background is skipped for chart code 84, and for code 13 when
            // calendarType starts with Varsh.
            if (chartCode != 84)
            {
                if (!(calendarType.StartsWith("Varsh") && chartCode == 13))
                {
                    stackPanel.Background = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor32);
                }
            }
            viewBox1.Child = stackPanel;
            gridContainer.Children.Add(viewBox1);
            // gridContainer is the only child of grid1, and grid1 is what is placed on the page
            // with the computed margins and scaled size.
            grid1.Children.Add(gridContainer);
            this.fixedPage.Children.Add(grid1);
        }
    }
}
