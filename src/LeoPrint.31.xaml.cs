/*
 * Builds a tab-separated text report of nine kinds of timed periods for the month of the active
 * set's DOB, and picks a font name from the table language and font code. BuildYogaReport asks a
 * LeoCalc Panchang for each kind in turn and pairs each reported start with an end into rows of
 * one DataTable, tagging each row with a type number from 1 to 9. It then writes those rows into
 * the caller's StringBuilder, grouped by type and sorted by serial number, under localized
 * headings. It needs the WeekdayNames, MonthNames2, Separator2, TimeSeparator and Resources fields
 * to be filled before it is called, and it reuses the columnHeaders field as scratch for its two
 * heading lines. GetFontName reads only GlobalFunction settings and returns an empty string when
 * no language and code pair matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using LeoCalc;
using CityDB;
using System.Windows.Markup;
using System.Resources;
using System.Windows.Annotations;
using System.Drawing.Printing;
using System.Printing;
using System.Windows.Resources;


namespace SolvoTix
{
    /// <summary>
    /// Interaktionslogik für LeoPrint.xaml
    /// </summary>
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// First set of headings for Auspicious/Festivals of month report
        /// </summary>
        string[] columnHeaders;
        /// <summary>
        /// Weekday names
        /// </summary>
        string[] WeekdayNames;
        /// <summary>
        /// Month names
        /// </summary>
        string[] MonthNames2;
        /// <summary>
        /// Spaces between tab spaces
        /// </summary>
        string Separator2;
        /// <summary>
        /// Time seperator for printout 
        /// </summary>
        string TimeSeparator;
        /// <summary>
        /// Language resource
        /// </summary>
        System.Resources.ResourceManager Resources;

        /// <summary>
        /// BuildYogaReport - Monthly Special timings/Auspicious Timings/Festivals
        /// </summary>
        /// <param name="builder">StringBuilder in which the contents are to be added</param>
        private void BuildYogaReport(ref StringBuilder builder)
        {
            // Reassigned by each Panchang call below; it is the number of event indices, 0 to
            // count - 1, that the following loop scans.
            int count;
            DateTime birthDate;
            // Out-parameters that each Panchang call refills, all keyed by event index. A key can
            // be present in dates but absent from startTimes or endTimes, and which tables hold an
            // index decides whether it opens a row, closes one, or does both.
            Hashtable dates, startTimes, endTimes, startDays, endDays;
            LeoCalc.DtType monthDate, eventDate;
            monthDate = new LeoCalc.DtType();
            eventDate = new LeoCalc.DtType();
            // Rebuilding the DateTime from year, month and day drops any time of day from DOB.
            // monthDate then copies just those three parts, and every Panchang call below receives
            // this same date with the argument 1.
            birthDate = new DateTime(GlobalFunction.ActiveSet.DOB.Year, GlobalFunction.ActiveSet.DOB.Month,
                GlobalFunction.ActiveSet.DOB.Day);
            monthDate.Day = birthDate.Day;
            monthDate.Month = birthDate.Month;
            monthDate.Year = birthDate.Year;
            Panchang panchang = new LeoCalc.Panchang();
            // One table collects rows of all nine types. StartDate and EndDate hold day numbers,
            // with 0 on a side that has no time, and StartTime or EndTime is the empty string on
            // that side. The printing loop at the end tests the empty time, not the zero date, to
            // decide which side to blank.
            DataTable table = new DataTable();
            DataColumnCollection columns = table.Columns;
            columns.AddRange(new DataColumn[] { new DataColumn("SNo", typeof(System.Int32)), new DataColumn("Type", typeof(System.Int32)),                           
                 new DataColumn("StartDate", typeof(System.Int32)), new DataColumn("StartTime", typeof(System.String)), new DataColumn("StartDay", typeof(System.String)), new DataColumn("Month", typeof(System.Int32)), 
                 new DataColumn("Year", typeof(System.Int32)),  new DataColumn("EndDate", typeof(System.Int32)), new DataColumn("EndTime", typeof(System.String)), new DataColumn("EndDay", typeof(System.String))
                 });
            // Turns the numeric times found in startTimes and endTimes into the text stored in
            // StartTime and EndTime.
            DegreeFormatter formatter = new DegreeFormatter();
            string text = "";
            // Never reset between types, so SNo is unique across the whole table and follows the
            // order in which rows were opened. The printing loop sorts each type by it, so rows
            // print in the order they were created.
            int serialNo = 0;
            int type = 0;
            // Declared outside the loops so that a row opened by a start at one index can still be
            // completed by an end found at a later index.
            DataRow row = null;
            type = 1;
            // Type 1 rows come from CallBhadra, and the printing loop heads them with titles[0].
            count = panchang.CallBhadra(monthDate, 1, out dates, out startTimes, out endTimes, out startDays, out endDays);
            // True while a row opened by a start is held back and not yet in the table. It becomes
            // false once an end completes that row.
            bool hasStart = false;
            for (int i = 0; i < count; i++)
            {
                // An index missing from dates is skipped entirely, even if startTimes or endTimes
                // hold a value for it.
                if (dates.Contains(i))
                {
                    if (startTimes.Contains(i))
                    {
                        // NewRow only creates a row with the table's schema. It is not part of
                        // table.Rows until an end completes it below or until the check after the
                        // loop.
                        row = table.NewRow();
                        serialNo += 1;
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(startTimes[i]), out text);
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["StartDate"] = eventDate.Day;
                        row["StartTime"] = text;
                        // The start weekday comes from startDays converted to an int and used as
                        // an index into WeekdayNames, so every value the Panchang returns must
                        // fall inside that array.
                        row["StartDay"] = WeekdayNames[Convert.ToInt32(startDays[i])];
                        // End fields get placeholders so that a start-only row is complete if no
                        // end ever arrives: 0 for the date and empty strings for time and day.
                        row["EndDate"] = 0;
                        row["EndTime"] = "";
                        row["EndDay"] = "";
                        hasStart = true;
                    }
                    text = "";
                    if (endTimes.Contains(i))
                    {
                        // dates is read again at the same index. When start and end share one
                        // index, both sides get the same date. When the end closes a start from an
                        // earlier index, Month and Year are overwritten with the end's date.
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(endTimes[i]), out text);
                        // An end with no pending start gets its own new row, with a fresh serial
                        // number and empty start fields. It later prints with a blank start half,
                        // for a period that began before the scanned range.
                        if (!hasStart)
                        {
                            row = table.NewRow();
                            serialNo += 1;
                            row["StartDate"] = 0;
                            row["StartTime"] = "";
                            row["StartDay"] = "";
                        }
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["EndDate"] = eventDate.Day;
                        row["EndTime"] = text;
                        row["EndDay"] = WeekdayNames[Convert.ToInt32(endDays[i])];
                        // The only add inside the loop. For example, a start at index 0 and an end
                        // at index 1 give one row with both halves, while an end alone at index 0
                        // gives one row with its start blank.
                        table.Rows.Add(row);
                        hasStart = false;
                    }
                }
            }
            // A row still open after the last index goes in with the end placeholders set when it
            // was opened, so it prints with a blank end half.
            if (hasStart)//Only staring time available
            {
                table.Rows.Add(row);
            }

            // Type 2 repeats the same pairing with CallPanchak. hasStart is cleared first so an
            // end from this call can never complete a row left open by type 1.
            type = 2;
            count = panchang.CallPanchak(monthDate, 1, out dates, out startTimes, out endTimes, out startDays, out endDays);
            hasStart = false;
            for (int i = 0; i < count; i++)
            {
                if (dates.Contains(i))
                {
                    if (startTimes.Contains(i))
                    {
                        row = table.NewRow();
                        serialNo += 1;
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(startTimes[i]), out text);
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["StartDate"] = eventDate.Day;
                        row["StartTime"] = text;
                        row["StartDay"] = WeekdayNames[Convert.ToInt32(startDays[i])];
                        row["EndDate"] = 0;
                        row["EndTime"] = "";
                        row["EndDay"] = "";
                        hasStart = true;
                    }
                    text = "";
                    if (endTimes.Contains(i))
                    {
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(endTimes[i]), out text);
                        if (!hasStart)
                        {
                            row = table.NewRow();
                            serialNo += 1;
                            row["StartDate"] = 0;
                            row["StartTime"] = "";
                            row["StartDay"] = "";
                        }
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["EndDate"] = eventDate.Day;
                        row["EndTime"] = text;
                        row["EndDay"] = WeekdayNames[Convert.ToInt32(endDays[i])];
                        table.Rows.Add(row);
                        hasStart = false;
                    }
                }
            }
            if (hasStart)//Only staring time available
            {
                table.Rows.Add(row);
            }

            // Type 3 uses CallGandMoolNakshatra with the same pairing rules, and its rows print
            // under titles[2].
            type = 3;
            count = panchang.CallGandMoolNakshatra(monthDate, 1, out dates, out startTimes, out endTimes, out startDays, out endDays);
            hasStart = false;
            for (int i = 0; i < count; i++)
            {
                if (dates.Contains(i))
                {
                    if (startTimes.Contains(i))
                    {
                        row = table.NewRow();
                        serialNo += 1;
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(startTimes[i]), out text);
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["StartDate"] = eventDate.Day;
                        row["StartTime"] = text;
                        row["StartDay"] = WeekdayNames[Convert.ToInt32(startDays[i])];
                        row["EndDate"] = 0;
                        row["EndTime"] = "";
                        row["EndDay"] = "";
                        hasStart = true;
                    }
                    text = "";
                    if (endTimes.Contains(i))
                    {
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(endTimes[i]), out text);
                        if (!hasStart)
                        {
                            row = table.NewRow();
                            serialNo += 1;
                            row["StartDate"] = 0;
                            row["StartTime"] = "";
                            row["StartDay"] = "";
                        }
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["EndDate"] = eventDate.Day;
                        row["EndTime"] = text;
                        row["EndDay"] = WeekdayNames[Convert.ToInt32(endDays[i])];
                        table.Rows.Add(row);
                        hasStart = false;
                    }
                }
            }
            if (hasStart)//Only staring time available
            {
                table.Rows.Add(row);
            }

            // Type 4 uses CallSarvarthSiddhiYogaReport. Its rows print under titles[3], the first
            // TablesGoodYoga entry.
            type = 4;
            count = panchang.CallSarvarthSiddhiYogaReport(monthDate, 1, out dates, out startTimes, out endTimes, out startDays, out endDays);
            hasStart = false;
            for (int i = 0; i < count; i++)
            {
                if (dates.Contains(i))
                {
                    if (startTimes.Contains(i))
                    {
                        row = table.NewRow();
                        serialNo += 1;
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(startTimes[i]), out text);
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["StartDate"] = eventDate.Day;
                        row["StartTime"] = text;
                        row["StartDay"] = WeekdayNames[Convert.ToInt32(startDays[i])];
                        row["EndDate"] = 0;
                        row["EndTime"] = "";
                        row["EndDay"] = "";
                        hasStart = true;
                    }
                    text = "";
                    if (endTimes.Contains(i))
                    {
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(endTimes[i]), out text);
                        if (!hasStart)
                        {
                            row = table.NewRow();
                            serialNo += 1;
                            row["StartDate"] = 0;
                            row["StartTime"] = "";
                            row["StartDay"] = "";
                        }
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["EndDate"] = eventDate.Day;
                        row["EndTime"] = text;
                        row["EndDay"] = WeekdayNames[Convert.ToInt32(endDays[i])];
                        table.Rows.Add(row);
                        hasStart = false;
                    }
                }
            }
            if (hasStart)//Only staring time available
            {
                table.Rows.Add(row);
            }

            // Type 5 uses CallAmritYogaReport and prints under titles[4], which is TablesGoodYoga
            // element 2.
            type = 5;
            count = panchang.CallAmritYogaReport(monthDate, 1, out dates, out startTimes, out endTimes, out startDays, out endDays);
            hasStart = false;
            for (int i = 0; i < count; i++)
            {
                if (dates.Contains(i))
                {
                    if (startTimes.Contains(i))
                    {
                        row = table.NewRow();
                        serialNo += 1;
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(startTimes[i]), out text);
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["StartDate"] = eventDate.Day;
                        row["StartTime"] = text;
                        row["StartDay"] = WeekdayNames[Convert.ToInt32(startDays[i])];
                        row["EndDate"] = 0;
                        row["EndTime"] = "";
                        row["EndDay"] = "";
                        hasStart = true;
                    }
                    text = "";
                    if (endTimes.Contains(i))
                    {
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(endTimes[i]), out text);
                        if (!hasStart)
                        {
                            row = table.NewRow();
                            serialNo += 1;
                            row["StartDate"] = 0;
                            row["StartTime"] = "";
                            row["StartDay"] = "";
                        }
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["EndDate"] = eventDate.Day;
                        row["EndTime"] = text;
                        row["EndDay"] = WeekdayNames[Convert.ToInt32(endDays[i])];
                        table.Rows.Add(row);
                        hasStart = false;
                    }
                }
            }
            if (hasStart)//Only staring time available
            {
                table.Rows.Add(row);
            }

            // Type 6 uses CallDwipushkarYogaReport and prints under titles[5], which is
            // TablesGoodYoga element 4.
            type = 6;
            count = panchang.CallDwipushkarYogaReport(monthDate, 1, out dates, out startTimes, out endTimes, out startDays, out endDays);
            hasStart = false;
            for (int i = 0; i < count; i++)
            {
                if (dates.Contains(i))
                {
                    if (startTimes.Contains(i))
                    {
                        row = table.NewRow();
                        serialNo += 1;
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(startTimes[i]), out text);
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["StartDate"] = eventDate.Day;
                        row["StartTime"] = text;
                        row["StartDay"] = WeekdayNames[Convert.ToInt32(startDays[i])];
                        row["EndDate"] = 0;
                        row["EndTime"] = "";
                        row["EndDay"] = "";
                        hasStart = true;
                    }
                    text = "";
                    if (endTimes.Contains(i))
                    {
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(endTimes[i]), out text);
                        if (!hasStart)
                        {
                            row = table.NewRow();
                            serialNo += 1;
                            row["StartDate"] = 0;
                            row["StartTime"] = "";
                            row["StartDay"] = "";
                        }
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["EndDate"] = eventDate.Day;
                        row["EndTime"] = text;
                        row["EndDay"] = WeekdayNames[Convert.ToInt32(endDays[i])];
                        table.Rows.Add(row);
                        hasStart = false;
                    }
                }
            }
            if (hasStart)//Only staring time available
            {
                table.Rows.Add(row);
            }

            // Type 7 uses CallTripushkarYogaReport and prints under titles[6], which is
            // TablesGoodYoga element 3.
            type = 7;
            count = panchang.CallTripushkarYogaReport(monthDate, 1, out dates, out startTimes, out endTimes, out startDays, out endDays);
            hasStart = false;
            for (int i = 0; i < count; i++)
            {
                if (dates.Contains(i))
                {
                    if (startTimes.Contains(i))
                    {
                        row = table.NewRow();
                        serialNo += 1;
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(startTimes[i]), out text);
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["StartDate"] = eventDate.Day;
                        row["StartTime"] = text;
                        row["StartDay"] = WeekdayNames[Convert.ToInt32(startDays[i])];
                        row["EndDate"] = 0;
                        row["EndTime"] = "";
                        row["EndDay"] = "";
                        hasStart = true;
                    }
                    text = "";
                    if (endTimes.Contains(i))
                    {
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(endTimes[i]), out text);
                        if (!hasStart)
                        {
                            row = table.NewRow();
                            serialNo += 1;
                            row["StartDate"] = 0;
                            row["StartTime"] = "";
                            row["StartDay"] = "";
                        }
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["EndDate"] = eventDate.Day;
                        row["EndTime"] = text;
                        row["EndDay"] = WeekdayNames[Convert.ToInt32(endDays[i])];
                        table.Rows.Add(row);
                        hasStart = false;
                    }
                }
            }
            if (hasStart)//Only staring time available
            {
                table.Rows.Add(row);
            }

            // Type 8 uses CallAmritSiddhiYogaReport and prints under titles[7], which is
            // TablesGoodYoga element 5.
            type = 8;
            count = panchang.CallAmritSiddhiYogaReport(monthDate, 1, out dates, out startTimes, out endTimes, out startDays, out endDays);
            hasStart = false;
            for (int i = 0; i < count; i++)
            {
                if (dates.Contains(i))
                {
                    if (startTimes.Contains(i))
                    {
                        row = table.NewRow();
                        serialNo += 1;
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(startTimes[i]), out text);
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["StartDate"] = eventDate.Day;
                        row["StartTime"] = text;
                        row["StartDay"] = WeekdayNames[Convert.ToInt32(startDays[i])];
                        row["EndDate"] = 0;
                        row["EndTime"] = "";
                        row["EndDay"] = "";
                        hasStart = true;
                    }
                    text = "";
                    if (endTimes.Contains(i))
                    {
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(endTimes[i]), out text);
                        if (!hasStart)
                        {
                            row = table.NewRow();
                            serialNo += 1;
                            row["StartDate"] = 0;
                            row["StartTime"] = "";
                            row["StartDay"] = "";
                        }
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["EndDate"] = eventDate.Day;
                        row["EndTime"] = text;
                        row["EndDay"] = WeekdayNames[Convert.ToInt32(endDays[i])];
                        table.Rows.Add(row);
                        hasStart = false;
                    }
                }
            }
            if (hasStart)//Only staring time available
            {
                table.Rows.Add(row);
            }

            // Last block: type stays 9 after it, and the printing loop uses type as its upper
            // bound. Adding another kind needs a new block here with the next type number and a
            // matching new entry at the end of titles.
            type = 9;
            count = panchang.CallRaviPushyaYogaReport(monthDate, 1, out dates, out startTimes, out endTimes, out startDays, out endDays);
            hasStart = false;
            for (int i = 0; i < count; i++)
            {
                if (dates.Contains(i))
                {
                    if (startTimes.Contains(i))
                    {
                        row = table.NewRow();
                        serialNo += 1;
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(startTimes[i]), out text);
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["StartDate"] = eventDate.Day;
                        row["StartTime"] = text;
                        row["StartDay"] = WeekdayNames[Convert.ToInt32(startDays[i])];
                        row["EndDate"] = 0;
                        row["EndTime"] = "";
                        row["EndDay"] = "";
                        hasStart = true;
                    }
                    text = "";
                    if (endTimes.Contains(i))
                    {
                        eventDate = (LeoCalc.DtType)dates[i];
                        formatter.FormatDegreeMinutes(Convert.ToDouble(endTimes[i]), out text);
                        if (!hasStart)
                        {
                            row = table.NewRow();
                            serialNo += 1;
                            row["StartDate"] = 0;
                            row["StartTime"] = "";
                            row["StartDay"] = "";
                        }
                        row["Month"] = eventDate.Month;
                        row["Year"] = eventDate.Year;
                        row["SNo"] = serialNo;
                        row["Type"] = type;
                        row["EndDate"] = eventDate.Day;
                        row["EndTime"] = text;
                        row["EndDay"] = WeekdayNames[Convert.ToInt32(endDays[i])];
                        table.Rows.Add(row);
                        hasStart = false;
                    }
                }
            }
            if (hasStart)//Only staring time available
            {
                table.Rows.Add(row);
            }
            //Write it to string builder
            // Months are 1-based but the name array is 0-based, so month 1 reads MonthNames2[0].
            builder.Append(MonthNames2[monthDate.Month - 1] + " " + Separator2 + " " + monthDate.Year + "\r\n\r\n");
            // First heading line: elements 3 and 4 of the expanded PrnPanchEclipseRpt resource,
            // each followed by three tabs, so they stand roughly over the start half and the end
            // half of the six data columns. The resource is expanded once for each element taken.
            columnHeaders = new string[] { AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEclipseRpt"), ref Resources)[3], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEclipseRpt"), ref Resources)[4] };
            // A byte is enough because this counter only runs to 2 and then to 6.
            byte index;
            for (index = 0; index < columnHeaders.Length; index++)
            {
                builder.Append(columnHeaders[index] + "\t\t\t");
            }
            builder.Append("\r\n");
            // Three labels are used for the second heading line: element 0 of PrnPanchRpt4,
            // element 2 of lGhatak, and elements 1 and 2 of GhatiStrings joined by a space.
            columnHeaders = new string[] { AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRpt4"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("lGhatak"), ref Resources)[2], AppSettings.ExpandResourceTemplate(Resources.GetString("GhatiStrings"), ref Resources)[1] + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("GhatiStrings"), ref Resources)[2] };
            // index % 3 cycles 0, 1, 2, 0, 1, 2, writing the three labels once over the start half
            // and once over the end half. Each data line also has six tab-separated fields.
            for (index = 0; index < 6; index++)
            {
                builder.Append(columnHeaders[index % 3] + "\t");
            }
            builder.Append("\r\n");
            // Nine titles, where titles[i - 1] heads type i. The order here must follow the type
            // numbers assigned above. For example, type 1 prints under ReportsOptNm element 11,
            // and type 9 prints under PanchOthersYogaNm element 0.
            string[] titles = new string[] { AppSettings.ExpandResourceTemplate(Resources.GetString("ReportsOptNm"), ref Resources)[11], AppSettings.ExpandResourceTemplate(Resources.GetString("ReportsOptNm"), ref Resources)[12], AppSettings.ExpandResourceTemplate(Resources.GetString("ReportsOptNm"), ref Resources)[10], AppSettings.ExpandResourceTemplate(Resources.GetString("TablesGoodYoga"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("TablesGoodYoga"), ref Resources)[2], AppSettings.ExpandResourceTemplate(Resources.GetString("TablesGoodYoga"), ref Resources)[4], AppSettings.ExpandResourceTemplate(Resources.GetString("TablesGoodYoga"), ref Resources)[3], AppSettings.ExpandResourceTemplate(Resources.GetString("TablesGoodYoga"), ref Resources)[5], AppSettings.ExpandResourceTemplate(Resources.GetString("PanchOthersYogaNm"), ref Resources)[0] };
            DataRow[] rows;
            // type is 9 here, so this visits every type from 1 to 9 in order, regardless of which
            // types produced rows.
            for (int i = 1; i <= type; i++)
            {
                // DataTable.Select filters on the integer Type column and returns matches sorted
                // by ascending SNo, which is the order the rows were opened.
                rows = table.Select("Type=" + i, "SNo ASC");
                // A title is written only when its type has rows, so types that produced nothing
                // leave no trace in the report.
                if (rows.Length > 0)
                {
                    builder.Append("\r\n" + titles[i - 1] + "\r\n");
                }
                for (int j = 0; j < rows.Length; j++)
                {
                    // D2 pads the day to two digits, so 7 becomes "07". A row without a start has
                    // StartDate 0, which would print "00"; the next line replaces it.
                    text = string.Format("{0:D2}", Convert.ToInt32(rows[j]["StartDate"]));
                    // A missing side is detected by its empty time string. Three copies of
                    // Separator2 stand in for each of its three fields, so the following fields
                    // keep their tab positions.
                    if (rows[j]["StartTime"].ToString() == "") { text = Separator2 + Separator2 + Separator2; }
                    builder.Append(text + "\t");
                    text = rows[j]["StartDay"].ToString(); if (rows[j]["StartTime"].ToString() == "") { text = Separator2 + Separator2 + Separator2; }
                    builder.Append(text + "\t");
                    // The formatted start time has every ':' replaced by TimeSeparator. A row
                    // without a start gets the blank filler instead.
                    text = rows[j]["StartTime"].ToString().Replace(":", TimeSeparator); if (rows[j]["StartTime"].ToString() == "") { text = Separator2 + Separator2 + Separator2; }
                    builder.Append(text + "\t");
                    // The end half follows the same rule, keyed on EndTime. A start-only row added
                    // after a loop prints its end date, day and time as filler.
                    text = string.Format("{0:D2}", Convert.ToInt32(rows[j]["EndDate"])); if (rows[j]["EndTime"].ToString() == "") { text = Separator2 + Separator2 + Separator2; }
                    builder.Append(text + "\t");
                    text = rows[j]["EndDay"].ToString(); if (rows[j]["EndTime"].ToString() == "") { text = Separator2 + Separator2 + Separator2; }
                    builder.Append(text + "\t");
                    text = rows[j]["EndTime"].ToString().Replace(":", TimeSeparator); if (rows[j]["EndTime"].ToString() == "") { text = Separator2 + Separator2 + Separator2; }
                    // The last field ends the line with CRLF instead of a tab, so each row
                    // occupies one line of the report.
                    builder.Append(text + "\r\n");
                }
            }
        }

        /// <summary>
        /// GetFontName - Fills the fontname based on language opted      
        /// </summary>
        /// <returns>font name</returns>
        private string GetFontName()
        {
            // Stays empty for any language not listed below, and for a listed language whose
            // LanguageFontCode has no branch; for example English with code 1 returns "".
            string fontName = "";
            // Exact, case-sensitive string comparisons against GlobalFunction.TableLangName.
            // English has a font only for code 2.
            if (GlobalFunction.TableLangName == "English")
            {
                if (GlobalFunction.LanguageFontCode == 2)
                { fontName = "LeoPalmEng01"; }
            }
            else if (GlobalFunction.TableLangName == "Hindi" || GlobalFunction.TableLangName == "Nepali")
            {
                // Hindi and Nepali share one mapping: code 1 and code 2 each select a different
                // font.
                if (GlobalFunction.LanguageFontCode == 1)
                { fontName = "LeoPalmHindi"; }
                else if (GlobalFunction.LanguageFontCode == 2)
                { fontName = "LeoPalmHindi01K010"; }
            }
            else if (GlobalFunction.TableLangName == "Gujarati")
            {
                // Gujarati uses codes 3 and 4 instead of 1 and 2.
                if (GlobalFunction.LanguageFontCode == 3)
                { fontName = "LeoPalmGuj01"; }
                else if (GlobalFunction.LanguageFontCode == 4)
                { fontName = "LeoPalmGuj"; }
            }
            else if (GlobalFunction.TableLangName == "Marathi")
            {
                // Marathi repeats the Hindi and Nepali mapping for codes 1 and 2.
                if (GlobalFunction.LanguageFontCode == 1)
                { fontName = "LeoPalmHindi"; }
                else if (GlobalFunction.LanguageFontCode == 2)
                { fontName = "LeoPalmHindi01K010"; }
            }
            else if (GlobalFunction.TableLangName == "Punjabi")
            {
                // Punjabi has the same two codes as Hindi, plus code 8 for a third font.
                if (GlobalFunction.LanguageFontCode == 1)
                { fontName = "LeoPalmHindi"; }
                else if (GlobalFunction.LanguageFontCode == 2)
                { fontName = "LeoPalmHindi01K010"; }
                else if (GlobalFunction.LanguageFontCode == 8)
                { fontName = "LeoPunjabi"; }
            }
            else if (GlobalFunction.TableLangName == "Bengali")
            {
                // Bengali, Tamil, Telugu and Oriya each accept exactly one code: 7, 5, 6 and 10
                // respectively.
                if (GlobalFunction.LanguageFontCode == 7)
                { fontName = "LeoBengali"; }
            }
            else if (GlobalFunction.TableLangName == "Tamil")
            {
                if (GlobalFunction.LanguageFontCode == 5)
                { fontName = "LeoTamil"; }
            }
            else if (GlobalFunction.TableLangName == "Telugu")
            {
                if (GlobalFunction.LanguageFontCode == 6)
                { fontName = "LeoTelugu"; }
            }
            else if (GlobalFunction.TableLangName == "Oriya")
            {
                if (GlobalFunction.LanguageFontCode == 10)
                { fontName = "LeoOrriya"; }
            }
            // The caller receives either one of the names above or the empty string.
            return fontName;
        }
    }
}
