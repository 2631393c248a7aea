/*
 * Three report builders of this control append tab-separated text to a caller-supplied
 * StringBuilder: a monthly almanac, an extended almanac with more columns, and a monthly table of
 * planet positions. Each builder takes the first day of the active record's birth month and shifts
 * it by monthOffset months. It then asks LeoCalc.Panchang for per-row results in Hashtables keyed
 * by row index, and calls DegreeFormatter.LoadMonthDays for that year before it creates the
 * formatter that turns end times into text. Each builder stores its captions in the shared
 * columnHeaders field and writes a title line, a location line, one header line and one line per
 * row. The row values index name arrays held by the control, such as WeekdayNames, rashiNames and
 * KaranNames.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Collections;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Builds the basic monthly almanac: one line per row counted by CallPanchang1Report, each
        /// with 16 tab-terminated cells that line up with the 16 captions stored in columnHeaders.
        /// strout is only appended to, so the text follows whatever the caller already put there.
        /// The header line gets no newline and each row begins with one, so the finished text has
        /// no trailing newline.
        /// </summary>
        void BuildPanchangReport(ref StringBuilder strout)
        {
            LeoCalc.Panchang ltb_pan = new LeoCalc.Panchang();
            LeoCalc.DtType typDate;
            typDate = new LeoCalc.DtType();

            // The date is pinned to day 1 before shifting, so AddMonths never has to clamp a day.
            // For example, birth month November with monthOffset 3 gives 1 February of the next
            // year, and with -1 gives 1 October. A result outside the DateTime range makes the
            // call throw ArgumentOutOfRangeException.
            DateTime dt = new DateTime(LeoCalc.GlobalFunction.ActiveSet.DOB.Year, LeoCalc.GlobalFunction.ActiveSet.DOB.Month, 1);
            dt = dt.AddMonths(this.monthOffset);
            // Because of the pinning above, typDate.Day is always 1, so the month is calculated
            // from its first day.
            typDate.Day = dt.Day;
            typDate.Month = dt.Month;
            typDate.Year = dt.Year;

            Hashtable htNo, htWday, htStart, htEnd, htThithi, htThithiNum, htThithiEnd, htSamvatYear, htSamvatDay, htSamvatMonth, htSakaYear, htSakaDay, htSakaMonth, htNakshatra, htGhatak, htLord;
            int iCount = 0;

            // iCount is the number of rows. Each Hashtable maps a row index from 0 to iCount-1 to
            // one value, and any table may lack a given row; the loop prints a missing entry as an
            // empty cell. When iCount is 0 or less, only the title, location and header lines are
            // written.
            iCount = ltb_pan.CallPanchang1Report(typDate, out htNo, out htWday, out htStart, out htEnd, out htThithi, out htThithiNum, out htThithiEnd, out htSamvatYear, out htSamvatDay, out htSamvatMonth, out htSakaYear, out htSakaDay, out htSakaMonth, out htNakshatra, out htGhatak, out htLord);

            // LoadMonthDays is given the report year before any formatter output is produced. The
            // formatter used below is created only after that call.
            DegreeFormatter.LoadMonthDays(typDate.Year);
            DegreeFormatter formatter = new DegreeFormatter();

            // The order of these captions must follow the order of the cells appended per row
            // below, and both number 16. A new column needs a caption here and a cell in the loop
            // at the same position; otherwise every later tab-separated column shifts under the
            // wrong header. Each caption is one element of an expanded resource string, and each
            // of the two calendar-year captions joins two such elements with a space.
            string[] sthRptHead = {
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAstroGraph"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[1],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[2],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("lGhatak"), ref Resources)[1],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Ending"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("AstroCalendarTypeNm"), ref Resources)[7] + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("Samvat"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Saka"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Mah"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("AstroCalendarTypeNm"), ref Resources)[6] + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("Samvat"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Saka"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Mah"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRahuRpt"), ref Resources)[2],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRahuRpt"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRahuRpt"), ref Resources)[4]
            };
            // columnHeaders is a field of the control, so after this call it holds this report's
            // captions. The header loop below reads the field, not the local array.
            this.columnHeaders = sthRptHead;

            string strprint;
            // The title line is a caption, "- ", the month name, ",   " and the year. DBMonthNm is
            // indexed from zero, hence Month - 1, so March (3) takes element 2. string.Concat over
            // object[] turns the int year into text.
            object[] oeprint = { AppSettings.ExpandResourceTemplate(Resources.GetString("DBPackageTypeNm"), ref Resources)[7].Trim(), "- ", AppSettings.ExpandResourceTemplate(Resources.GetString("DBMonthNm"), ref Resources)[typDate.Month - 1], ",   ", typDate.Year };
            strprint = string.Concat(oeprint);
            strout.Append(strprint + Environment.NewLine);

            // The location line shows the active record's latitude, longitude and zone. Each value
            // is followed by a direction label whose index is the DirectionLbl result cast to int.
            strprint = AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[7] + " : " + LeoCalc.GlobalFunction.ActiveSet.Latitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Latitude.Direction)];
            strprint = strprint + "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[8] + " : " + LeoCalc.GlobalFunction.ActiveSet.Longitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Longitude.Direction)];
            strprint = strprint + "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[9] + " : " + LeoCalc.GlobalFunction.ActiveSet.Zone.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Zone.Direction)];
            // The second newline leaves a blank line between the location line and the header
            // line.
            strout.Append(strprint + Environment.NewLine + Environment.NewLine);
            // Every caption is followed by a tab, the last one included. No newline is added,
            // because each data row below starts with its own.
            for (byte bytcnt = 0; bytcnt < columnHeaders.Length; bytcnt++)
            {
                strout.Append(columnHeaders[bytcnt] + "\t");
            }

            strprint = "";
            // Each iteration writes one row. Every cell is guarded by a Contains check on its
            // table, and a missing key still appends a tab, so later cells stay under their
            // headers. The lookups use boxed int keys, so the tables must be keyed by Int32
            // values; a key stored as another numeric type would not match.
            for (int icnt = 0; icnt < iCount; icnt++)
            {
                strprint = htNo.Contains(icnt) ? htNo[(object)icnt].ToString() : "";
                strout.Append(Environment.NewLine + strprint + "\t");
                // The value from htWday is used as an index into WeekdayNames and must be valid
                // for that array.
                strprint = htWday.Contains(icnt) ? WeekdayNames[Convert.ToInt32(htWday[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                // A new TmType is created for each row. It is used only to turn the double start
                // and end values into text with TimeStrFull.
                LeoCalc.TmType typTm = new LeoCalc.TmType();
                strprint = htStart.Contains(icnt) ? typTm.TimeStrFull(Convert.ToDouble(htStart[(object)icnt])) : "";
                strout.Append(strprint + "\t");
                strprint = htEnd.Contains(icnt) ? typTm.TimeStrFull(Convert.ToDouble(htEnd[(object)icnt])) : "";
                strout.Append(strprint + "\t");

                // This cell needs both the name key and the end key but, unlike the next two
                // cells, does not need a nonzero end. A row whose end value is 0 therefore shows
                // this name with a blank number and a blank end. The name is taken from Weekdays,
                // indexed by the htThithi value.
                strprint = (htThithiEnd.Contains(icnt) && htThithi.Contains(icnt)) ? Weekdays[Convert.ToInt32(htThithi[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                // The test Math.Abs(...) > 0 treats an end of exactly 0 as absent, while any other
                // value, negative ones included, lets the number print. For example, an end of 0.0
                // leaves the cell blank and an end of -2.5 shows the number.
                strprint = (htThithiEnd.Contains(icnt) && Math.Abs(Convert.ToDouble(htThithiEnd[(object)icnt])) > 0 && htThithiNum.Contains(icnt)) ? htThithiNum[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                strprint = "";
                // This uses the same nonzero test as the number cell. When htThithiNum has the
                // key, the number and its formatted end are therefore blank or filled together.
                if ((htThithiEnd.Contains(icnt) && Math.Abs(Convert.ToDouble(htThithiEnd[(object)icnt])) > 0))
                {
                    formatter.FormatDegree(Convert.ToDouble(htThithiEnd[(object)icnt]), out strprint);
                }
                else
                    strprint = "";
                strout.Append(strprint + "\t");

                // Year and day values are printed with ToString as stored. The month value is an
                // index into rashiNames, both here and for the second calendar below.
                strprint = htSakaYear.Contains(icnt) ? htSakaYear[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                strprint = htSakaDay.Contains(icnt) ? htSakaDay[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                strprint = htSakaMonth.Contains(icnt) ? rashiNames[Convert.ToInt32(htSakaMonth[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                strprint = htSamvatYear.Contains(icnt) ? htSamvatYear[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                strprint = htSamvatDay.Contains(icnt) ? htSamvatDay[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                strprint = htSamvatMonth.Contains(icnt) ? rashiNames[Convert.ToInt32(htSamvatMonth[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                // The nakshatra, lord and ghatak values each index a name array. An index outside
                // its array throws IndexOutOfRangeException and stops the report partway, leaving
                // strout holding the rows written so far.
                strprint = htNakshatra.Contains(icnt) ? nakshatraNames2[Convert.ToInt32(htNakshatra[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                strprint = htLord.Contains(icnt) ? lordNames[Convert.ToInt32(htLord[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                strprint = htGhatak.Contains(icnt) ? ghatakNames[Convert.ToInt32(htGhatak[(object)icnt])] : "";
                strout.Append(strprint + "\t");
            }
        }

        /// <summary>
        /// Builds the extended monthly almanac with the same date, title, location and header steps
        /// as BuildPanchangReport. Its rows come from CallPanchang2Report and have 27 cells, adding
        /// a duration, nakshatra, yoga, two karana values with their end values, and moonrise and
        /// moonset cells.
        /// </summary>
        void BuildPanchangReportExtended(ref StringBuilder strout)
        {
            LeoCalc.Panchang ltb_pan = new LeoCalc.Panchang();
            LeoCalc.DtType typDate;
            typDate = new LeoCalc.DtType();

            // Day 1 of the birth month is shifted by monthOffset exactly as in the basic report,
            // so typDate.Day is always 1.
            DateTime dt = new DateTime(LeoCalc.GlobalFunction.ActiveSet.DOB.Year, LeoCalc.GlobalFunction.ActiveSet.DOB.Month, 1);
            dt = dt.AddMonths(this.monthOffset);
            typDate.Day = dt.Day;
            typDate.Month = dt.Month;
            typDate.Year = dt.Year;

            Hashtable htNo, htWday, htStart, htEnd, htDuration, htThithi, htThithiNum, htThithiEnd, htNakshatra, htNakshatraEnd, htYoga, htYogaEnd,
            htKarna, htKarnaEnd, htKarna2, htKarna2End, htSamvatYear, htSamvatDay, htSamvatMonth, htSakaYear, htSakaDay, htSakaMonth,
            htNakshatra2, htGhatak, htLord, htMoonRise, htMoonSet;

            int iCount = 0;

            // The returned count sets the number of rows. Each of the 27 tables maps a row index
            // from 0 to iCount-1 to a value, and any row may be missing from any table.
            iCount = ltb_pan.CallPanchang2Report(typDate, out htNo, out htWday, out htStart, out htEnd, out htDuration, out htThithi, out htThithiNum, out htThithiEnd, out htNakshatra, out htNakshatraEnd,
                out htYoga, out htYogaEnd, out htKarna, out htKarnaEnd, out htKarna2, out htKarna2End, out htSamvatYear, out htSamvatDay, out htSamvatMonth, out htSakaYear, out htSakaDay, out htSakaMonth,
                out htNakshatra2, out htGhatak, out htLord, out htMoonRise, out htMoonSet);

            // LoadMonthDays runs for the report year before the formatter is created, in the same
            // order as in the basic report.
            DegreeFormatter.LoadMonthDays(typDate.Year);
            DegreeFormatter formatter = new DegreeFormatter();

            // The 27 captions must stay in step with the 27 cells appended per row. Each element
            // taken from "Ending" captions the end column that follows a name column.
            string[] sthRptHead = {
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnAstroGraph"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[1],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[2],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[8],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("lGhatak"), ref Resources)[1],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Ending"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangNakshatra"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Ending"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[5],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Ending"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[6],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Ending"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("TevaCommonStr"), ref Resources)[7],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PanchRpt3OptNm"), ref Resources)[9],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangMoonRise"), ref Resources)[2],
                AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangMoonRise"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("AstroCalendarTypeNm"), ref Resources)[7] + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("Samvat"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Saka"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Mah"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("AstroCalendarTypeNm"), ref Resources)[6] + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("Samvat"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Saka"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("Mah"), ref Resources)[0],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRahuRpt"), ref Resources)[2],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRahuRpt"), ref Resources)[3],
                AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRahuRpt"), ref Resources)[4]
            };
            // The shared field now holds these 27 captions, which the header loop below reads
            // back.
            this.columnHeaders = sthRptHead;

            string strprint;
            object[] oeprint = { AppSettings.ExpandResourceTemplate(Resources.GetString("DBPackageTypeNm"), ref Resources)[7].Trim(), "- ", AppSettings.ExpandResourceTemplate(Resources.GetString("DBMonthNm"), ref Resources)[typDate.Month - 1], ",   ", typDate.Year };
            strprint = string.Concat(oeprint);
            strout.Append(strprint + Environment.NewLine);

            strprint = AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[7] + " : " + LeoCalc.GlobalFunction.ActiveSet.Latitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Latitude.Direction)];
            strprint = strprint + "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[8] + " : " + LeoCalc.GlobalFunction.ActiveSet.Longitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Longitude.Direction)];
            strprint = strprint + "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[9] + " : " + LeoCalc.GlobalFunction.ActiveSet.Zone.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Zone.Direction)];
            strout.Append(strprint + Environment.NewLine + Environment.NewLine);

            for (byte bytcnt = 0; bytcnt < columnHeaders.Length; bytcnt++)
            {
                strout.Append(columnHeaders[bytcnt] + "\t");
            }

            strprint = "";
            // Each row starts with a newline and keeps one tab per cell even when a table lacks
            // the row, so the columns stay aligned.
            for (int icnt = 0; icnt < iCount; icnt++)
            {
                strprint = htNo.Contains(icnt) ? htNo[(object)icnt].ToString() : "";
                strout.Append(Environment.NewLine + strprint + "\t");

                strprint = htWday.Contains(icnt) ? WeekdayNames[Convert.ToInt32(htWday[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                LeoCalc.TmType typTm = new LeoCalc.TmType();
                strprint = htStart.Contains(icnt) ? typTm.TimeStrFull(Convert.ToDouble(htStart[(object)icnt])) : "";
                strout.Append(strprint + "\t");
                strprint = htEnd.Contains(icnt) ? typTm.TimeStrFull(Convert.ToDouble(htEnd[(object)icnt])) : "";
                strout.Append(strprint + "\t");

                // Duration goes through the same FormatDegree call as the end times, so it appears in
                // that same format.
                if (htDuration.Contains(icnt))
                {
                    formatter.FormatDegree(Convert.ToDouble(htDuration[(object)icnt]), out strprint);
                }
                else
                    strprint = "";
                strout.Append(strprint + "\t");

                strprint = (htThithiEnd.Contains(icnt) && htThithi.Contains(icnt)) ? Weekdays[Convert.ToInt32(htThithi[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                strprint = (htThithiEnd.Contains(icnt) && Math.Abs(Convert.ToDouble(htThithiEnd[(object)icnt])) > 0 && htThithiNum.Contains(icnt)) ? htThithiNum[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                strprint = "";
                if ((htThithiEnd.Contains(icnt) && Math.Abs(Convert.ToDouble(htThithiEnd[(object)icnt])) > 0))
                {
                    formatter.FormatDegree(Convert.ToDouble(htThithiEnd[(object)icnt]), out strprint);
                }
                else
                    strprint = "";
                strout.Append(strprint + "\t");

                // The nakshatra, yoga and second karana cells follow the same rule as the tithi
                // number: the name and its end are shown only when the end key exists and its
                // value is nonzero. The nakshatra name here comes from NakshatraNames.
                strprint = (htNakshatraEnd.Contains(icnt) && Math.Abs(Convert.ToDouble(htNakshatraEnd[(object)icnt])) > 0 && htNakshatra.Contains(icnt)) ? NakshatraNames[Convert.ToInt32(htNakshatra[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                strprint = "";
                if ((htNakshatraEnd.Contains(icnt) && Math.Abs(Convert.ToDouble(htNakshatraEnd[(object)icnt])) > 0))
                {
                    formatter.FormatDegree(Convert.ToDouble(htNakshatraEnd[(object)icnt]), out strprint);
                }
                else
                    strprint = "";
                strout.Append(strprint + "\t");

                strprint = (htYogaEnd.Contains(icnt) && Math.Abs(Convert.ToDouble(htYogaEnd[(object)icnt])) > 0 && htYoga.Contains(icnt)) ? YogaNames[Convert.ToInt32(htYoga[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                strprint = "";
                if ((htYogaEnd.Contains(icnt) && Math.Abs(Convert.ToDouble(htYogaEnd[(object)icnt])) > 0))
                {
                    formatter.FormatDegree(Convert.ToDouble(htYogaEnd[(object)icnt]), out strprint);
                }
                else
                    strprint = "";
                strout.Append(strprint + "\t");

                // The first karana follows a different rule. Its name appears whenever both keys
                // exist, and its end is formatted whenever the end key exists, so an end of 0 is
                // passed to FormatDegree and printed instead of being left blank.
                strprint = (htKarnaEnd.Contains(icnt) && htKarna.Contains(icnt)) ? KaranNames[Convert.ToInt32(htKarna[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                if (htKarnaEnd.Contains(icnt))
                {
                    formatter.FormatDegree(Convert.ToDouble(htKarnaEnd[(object)icnt]), out strprint);
                }
                else
                    strprint = "";
                strout.Append(strprint + "\t");

                strprint = (htKarna2End.Contains(icnt) && Math.Abs(Convert.ToDouble(htKarna2End[(object)icnt])) > 0 && htKarna2.Contains(icnt)) ? KaranNames[Convert.ToInt32(htKarna2[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                strprint = "";
                if ((htKarna2End.Contains(icnt) && Math.Abs(Convert.ToDouble(htKarna2End[(object)icnt])) > 0))
                {
                    formatter.FormatDegree(Convert.ToDouble(htKarna2End[(object)icnt]), out strprint);
                }
                else
                    strprint = "";
                strout.Append(strprint + "\t");

                // Moonrise and moonset go straight through ToString rather than TimeStrFull, so
                // these cells show whatever text the stored objects produce.
                strprint = htMoonRise.Contains(icnt) ? htMoonRise[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                strprint = htMoonSet.Contains(icnt) ? htMoonSet[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                // The Saka and Samvat cells follow the same pattern as in the basic report: raw
                // year and day, and the month as an index into rashiNames.
                strprint = htSakaYear.Contains(icnt) ? htSakaYear[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                strprint = htSakaDay.Contains(icnt) ? htSakaDay[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                strprint = htSakaMonth.Contains(icnt) ? rashiNames[Convert.ToInt32(htSakaMonth[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                strprint = htSamvatYear.Contains(icnt) ? htSamvatYear[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                strprint = htSamvatDay.Contains(icnt) ? htSamvatDay[(object)icnt].ToString() : "";
                strout.Append(strprint + "\t");

                strprint = htSamvatMonth.Contains(icnt) ? rashiNames[Convert.ToInt32(htSamvatMonth[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                // htNakshatra2 is a separate table from htNakshatra above and is printed through
                // nakshatraNames2 rather than NakshatraNames.
                strprint = htNakshatra2.Contains(icnt) ? nakshatraNames2[Convert.ToInt32(htNakshatra2[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                strprint = htLord.Contains(icnt) ? lordNames[Convert.ToInt32(htLord[(object)icnt])] : "";
                strout.Append(strprint + "\t");

                strprint = htGhatak.Contains(icnt) ? ghatakNames[Convert.ToInt32(htGhatak[(object)icnt])] : "";
                strout.Append(strprint + "\t");
            }
        }

        /// <summary>
        /// Builds a monthly table of planet positions. Each row holds a day number, a weekday and
        /// 12 cells, each cell being a two-digit sign followed by a position. An ayanamsa line with
        /// the active birth time is written before the header.
        /// </summary>
        void BuildEphemerisReport(ref StringBuilder strout)
        {
            LeoCalc.Panchang ltb_pan = new LeoCalc.Panchang();

            LeoCalc.DtType typDate;
            typDate = new LeoCalc.DtType();

            // Day 1 of the birth month is shifted by monthOffset, so the table always starts on
            // the first of the chosen month.
            DateTime dt = new DateTime(LeoCalc.GlobalFunction.ActiveSet.DOB.Year, LeoCalc.GlobalFunction.ActiveSet.DOB.Month, 1);
            dt = dt.AddMonths(this.monthOffset);

            typDate.Day = dt.Day;
            typDate.Month = dt.Month;
            typDate.Year = dt.Year;

            Hashtable htNo, htWday, htSunStart, htSunEnd;
            // Each row replaces these references with the arrays stored in htSunStart and
            // htSunEnd. Elements 1 through 12 are read, so every stored array needs at least 13
            // elements.
            double[] plandata = new double[13];
            int[] planetsign = new int[13];
            double ayanamsa = 0;

            // Unlike the almanac calls, this call returns no row count; the count comes from
            // MonthDays below. The casts in the loop show that htSunStart holds a double[] per row
            // and htSunEnd an int[] per row.
            ltb_pan.CallEphemeriesReport(typDate, out htNo, out htWday, out htSunStart, out htSunEnd, out ayanamsa);

            DegreeFormatter.LoadMonthDays(typDate.Year);
            // MonthDays is read only after LoadMonthDays(typDate.Year) has run above, and it is indexed
            // by the 1-based month. It therefore needs at least 13 entries.
            int icount = DegreeFormatter.MonthDays[typDate.Month];
            // With Day fixed at 1, idaysleft equals MonthDays[Month] - 1 + 1, which is
            // MonthDays[Month]. A month entry of 30 therefore gives 30 rows, keyed 0 to 29.
            int idaysleft = icount - (typDate.Day) + 1;
            DegreeFormatter formatter = new DegreeFormatter();
            string strNum = "";
            icount = idaysleft;

            // Two captions for the day and weekday columns, followed below by 12 planet captions,
            // give 14 headers for the 14 cells in each row.
            string[] sthRptHead = { AppSettings.ExpandResourceTemplate(Resources.GetString("Date"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[1] };
            this.columnHeaders = sthRptHead;

            string strprint;
            // This title uses the Separator2 and Separator fields where the almanac titles use
            // literal text.
            object[] oeprint = { AppSettings.ExpandResourceTemplate(Resources.GetString("PanchangOptNm"), ref Resources)[2].Trim(), Separator2, " ", AppSettings.ExpandResourceTemplate(Resources.GetString("DBMonthNm"), ref Resources)[typDate.Month - 1], Separator, "   ", typDate.Year };
            strprint = string.Concat(oeprint);
            strout.Append(strprint + Environment.NewLine);

            // The caption and value on this line are joined by TimeSeparator, whereas the almanacs
            // use " : ".
            strprint = AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[7] + " " + TimeSeparator + " " + LeoCalc.GlobalFunction.ActiveSet.Latitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Latitude.Direction)];
            strprint = strprint + "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[8] + " " + TimeSeparator + " " + LeoCalc.GlobalFunction.ActiveSet.Longitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Longitude.Direction)];
            strprint = strprint + "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[9] + " " + TimeSeparator + " " + LeoCalc.GlobalFunction.ActiveSet.Zone.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[(int)LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Zone.Direction)];
            // Only one newline is added here; the blank line comes after the ayanamsa line below.
            strout.Append(strprint + Environment.NewLine);

            strNum = "";
            // The ayanamsa value comes from CallEphemeriesReport and is formatted once for the
            // whole table.
            formatter.FormatDegree(ayanamsa, out strNum);
            // The ayanamsa uses the same FormatDegree formatting as the almanac end times. The time
            // shown is the active birth time, not a per-day value.
            strprint = AppSettings.ExpandResourceTemplate(Resources.GetString("EphemerisOptNm"), ref Resources)[14].Trim() + " " + TimeSeparator + " " + strNum + "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("Time"), ref Resources)[0] + " " + LeoCalc.GlobalFunction.ActiveSet.TOB.TimeToStr();
            strout.Append(strprint + Environment.NewLine + Environment.NewLine);

            for (byte bytcnt = 0; bytcnt < columnHeaders.Length; bytcnt++)
            {
                strout.Append(columnHeaders[bytcnt] + "\t");
            }
            // The planet captions start at element 1 of planetNames2, matching the 1 to 12 loop
            // over the stored arrays, so element 0 is never printed.
            for (byte bytcnt = 1; bytcnt < 13; bytcnt++)
            {
                strout.Append(planetNames2[bytcnt] + "\t");
            }

            // These lookups have no Contains checks, unlike the almanac loops. htNo must hold
            // every key from 0 to icount-1, or ToString on the missing entry throws
            // NullReferenceException. A missing array entry casts to null and fails when it is
            // indexed.
            for (int icnt = 0; icnt < icount; icnt++)
            {
                strprint = htNo[(object)icnt].ToString();
                strout.Append(Environment.NewLine + strprint + "\t");

                strprint = WeekdayNames[Convert.ToInt32(htWday[(object)icnt])];
                strout.Append(strprint + "\t");

                plandata = (double[])htSunStart[(object)icnt];
                planetsign = (int[])htSunEnd[(object)icnt];

                // Each of the 12 cells joins the sign from planetsign with the position that
                // FormatDegreeMinutes makes from plandata, using the same element index for both.
                for (int i = 1; i < 13; i++)
                {
                    formatter.FormatDegreeMinutes(plandata[i], out strNum);
                    // The sign is zero-padded to two digits, so 3 becomes "03". The Replace that
                    // follows swaps every colon in the cell for TimeSeparator, including any
                    // colons that FormatDegreeMinutes wrote itself.
                    strNum = string.Format("{0:D2}", Convert.ToInt32(planetsign[i])) + ':' + strNum;
                    strNum = strNum.Replace(":", TimeSeparator);
                    strout.Append(strNum + "\t");
                }
            }
        }
    }
}
