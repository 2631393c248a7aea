/*
 * Builds one printed panel that lists monthly observance dates for eleven festival kinds, starting
 * from January 1 of startYear. One Panchang object is queried once per kind, and each result set
 * is flattened into a single DataTable in a fixed order, with a running serial number, a kind
 * number from 1 to 11, and a year marker row wherever the year changes. While the table fills, the
 * running serial number gives the row count each of four column grids will need. The table is then
 * read back kind by kind with Select and laid out in four column grids holding kinds 1–3, 4–6, 7–9
 * and 10–11, under a centred heading and between border lines. The finished grid is wrapped in a
 * border and a Viewbox and added to fixedPage.
 */
using System;
using System.IO.Packaging;
using System.Drawing;
using System.Drawing.Imaging;
using System.CodeDom.Compiler;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using SolvoTix;
using CityDB;
using LeoCalc;
using System.Security.Cryptography;
using System.Data;
using System.Text;

namespace SolvoTix
{
    public sealed partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Lays out the festival panel on the current page. left and top go through ToPageX and
        /// ToPageY, while right and bottom go into the host margin unchanged. width and height are
        /// passed to ComputeScaledLayout and then scaled by widthScale and heightScale to size the
        /// grids. The method reads startYear, LayoutMode, ShowBorder, MonthNames, MonthNames2 and
        /// WeekdayNames from the control, so these must be set before it is called.
        /// </summary>
        private void RenderFestivalPanel(double left, double right, double top, double bottom, double width, double height)
        {
            // Holds the count returned by the most recent report call. Each fill loop reads
            // exactly this many entries from the hashtables, so a count of zero adds no rows for
            // that kind.
            int festivalCount = 0;
            DateTime startDate;
            // All five tables are passed by ref to every report call and read with integer keys 0
            // to festivalCount − 1. Each loop must therefore finish before the next call reuses
            // them. If a key is missing, the lookup returns null and the following ToString or
            // Convert call fails.
            Hashtable festivalNames = null, festivalDates = null, monthIndexes = null, festivalKinds = null, weekdays = null;
            // Filled field by field from startDate just below, so every report call in this method
            // starts from the same day, month and year.
            DtType fromDate = default(DtType);
            
            // The range always starts on January 1 of startYear. For example, startYear 2024 gives
            // fromDate Day 1, Month 1, Year 2024.
            startDate = new DateTime(startYear, 1, 1);
            fromDate.Day = startDate.Day;
            fromDate.Month = startDate.Month;
            fromDate.Year = startDate.Year;
            String festivalKey = "";
            Panchang panchang = new Panchang();
            // Every row from all eleven report calls goes into this one table. Sorting by SNo and
            // filtering by FestivalType later recovers each kind's rows in the order they were
            // added.
            DataTable festivalTable = new DataTable();
            DataColumnCollection tableColumns = festivalTable.Columns;
            String text;
            int serialNo, currentYear;

            // SNo keeps the insertion order, FestivalType is the kind number from 1 to 11, and
            // Date, MonthNo and Year come from the split date text. Vaar is a String column, so
            // the integer weekday stored in it is kept as text and parsed back with
            // Convert.ToInt32 when the cells are drawn.
            tableColumns.AddRange(new DataColumn[] 
            { 
            
                new DataColumn("SNo", typeof(int)),
                new DataColumn("FestivalType", typeof(int)),
                new DataColumn("Date", typeof(int)), 
                new DataColumn("MonthNo", typeof(int)),
                new DataColumn("Year", typeof(int)), 
                new DataColumn("FestivalValue", typeof(String)),
                new DataColumn("Vaar", typeof(String))
                
            });

            new DegreeFormatter();

            DataRow row;
            // The four column row counts are the number of row definitions each column grid gets:
            // one for every table row of its kinds plus one title row per kind. columnCount is the
            // number of outer columns that the heading and the horizontal rules span.
            int column1RowCount, column2RowCount, column3RowCount, column4RowCount, columnCount, festivalType;
            Border outerBorder, line;
            // These are only the loop counters for the eleven fill loops. festivalTypeCount holds
            // the number of kinds, eleven, and is used once to total the rows.
            int ganeshShuklaIndex, ganeshKrishnaIndex, shivaratriIndex, durgashtamiIndex, kalashtamiIndex, amavasyaIndex,
                pradoshShuklaIndex, pradoshKrishnaIndex, purnimaIndex, ekadashiIndex, satyanarayanIndex, festivalTypeCount;
            double leftMargin, rightMargin, bottomMargin, pageLeft, pageTop, fontScale;
            Grid panelGrid, hostGrid;
            ColumnDefinition columnDef;
            TextBlock textBlock;
            int rowIndex, cellRow;
            StackPanel stackPanel;
            Viewbox viewbox;
            Run run;
            Grid column1Grid, column2Grid, column3Grid, column4Grid;
            // typeIndexN and entryIndexN drive the read-back loops for column N. lastFestivalType
            // is shared by all four columns and decides when a kind title is drawn.
            int rowCounter1, rowCounter2, rowCounter3, rowCounter4, lastFestivalType, columnNo, entryIndex1, typeIndex2, entryIndex2, typeIndex3, entryIndex3, typeIndex4, entryIndex4, dividerIndex, dividerOffset;
            String[] festivalTitles;
            DataRow[] festivalRows;
            Border cell;
            int[] dividerColumns;
            int typeIndex1;

            text = "";
            serialNo = 0;
            // Starting at 0 means the first date's year always differs from currentYear, so the
            // very first entry is always preceded by a year marker row.
            currentYear = 0;
            // serialNo is never reset between kinds. It runs through the whole table, so each SNo
            // is unique and SNo order matches insertion order.
            row = null;
            column1RowCount = 0;
            column2RowCount = 0;
            column3RowCount = 0;
            column4RowCount = 0;
            columnCount = 4;
            festivalType = 0;
            // The flag is set to false before every report call rather than once. The value is
            // therefore false at each call, whatever an earlier call might have done to it.
            panchang.FillSubEventFlag = false;
            // The key is passed as-is to the report call. The count that comes back is the only
            // thing checked; an empty result simply adds no rows for this kind.
            festivalKey = "Masik GaneshChaturthi (S)_FP";
            // This fills the five ref tables for the first kind, starting at fromDate. LayoutMode
            // is passed through unchanged, so the report is requested in the same mode the panel
            // is drawn in.
            festivalCount = panchang.PanchangYearlyFestivalReport_FP(fromDate, festivalKey, 
            Convert.ToByte(3), ref festivalNames, ref festivalDates, ref monthIndexes, ref festivalKinds, ref weekdays, LayoutMode);

            // Every row added in the loop below, markers included, is tagged with kind 1. The
            // read-back for the first column selects on that tag.
            festivalType = 1;
            for (ganeshShuklaIndex = 0; ganeshShuklaIndex < festivalCount; ganeshShuklaIndex++)
            {
                // The date text is split on '/' and element [2] is taken as the year. A marker row
                // is inserted whenever that year differs from the last one seen, so each run of
                // entries in a new year is headed by its own marker.
                if (currentYear != Convert.ToInt32(festivalDates[ganeshShuklaIndex].ToString().Split('/')[2]))
                {
                    currentYear = Convert.ToInt32(festivalDates[ganeshShuklaIndex].ToString().Split('/')[2]);
                    serialNo = serialNo + 1;
                    // A marker row has Date 0, MonthNo 0, Vaar 0 and an empty FestivalValue.
                    // MonthNo 0 is the only field the layout code tests to tell a marker from an
                    // entry.
                    row = festivalTable.NewRow();
                    row["SNo"] = serialNo;
                    row["FestivalType"] = festivalType;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = currentYear;
                    row["Vaar"] = 0;
                    row["FestivalValue"] = "";
                    festivalTable.Rows.Add(row);
                }
                // The entry row takes the next serial number after any marker just added, so in
                // SNo order the marker always comes directly before the first entry of its year.
                serialNo = serialNo + 1;
                row = festivalTable.NewRow();
                row["SNo"] = serialNo;
                row["FestivalType"] = festivalType;
                // The date text is read as day/month/year. For example, "05/11/2024" gives Date 5,
                // MonthNo 11 and Year 2024. Text with fewer than three parts fails at the index,
                // and a non-numeric part fails in Convert.ToInt32.
                row["Date"] = Convert.ToInt32(festivalDates[ganeshShuklaIndex].ToString().Split('/')[0]);
                row["MonthNo"] = Convert.ToInt32(festivalDates[ganeshShuklaIndex].ToString().Split('/')[1]);
                row["Year"] = Convert.ToInt32(festivalDates[ganeshShuklaIndex].ToString().Split('/')[2]);
                // The weekday number from the report goes into the String Vaar column as text and
                // is used later as an index into WeekdayNames.
                row["Vaar"] = Convert.ToInt32(weekdays[ganeshShuklaIndex]);

                // When the kind code is 3, the displayed value is a name looked up in MonthNames
                // by the month index, not the report's own name text. Any other code uses
                // festivalNames as-is.
                if (Convert.ToInt32(festivalKinds[ganeshShuklaIndex]) == 3)
                {
                    row["FestivalValue"] = MonthNames[Convert.ToInt32(monthIndexes[ganeshShuklaIndex])];
                }
                else
                {
                    row["FestivalValue"] = festivalNames[ganeshShuklaIndex].ToString();
                }
                festivalTable.Rows.Add(row);
            }

            // This block and each one after it repeats the same pattern for the next kind.
            // currentYear is reset to 0 so the first entry of this kind gets its own year marker,
            // even if its year matches the last entry of the previous kind.
            panchang.FillSubEventFlag = false;
            currentYear = 0;
            festivalKey = "Masik GaneshChaturthi (K)_FP";
            festivalCount = panchang.PanchangYearlyFestivalReport_FP(fromDate, festivalKey,
            Convert.ToByte(3), ref festivalNames, ref festivalDates, ref monthIndexes, ref festivalKinds, ref weekdays, LayoutMode);

            // This is kind 2, the second block of the first column. Its rows follow the kind 1
            // rows in SNo order.
            festivalType = 2;
            for (ganeshKrishnaIndex = 0; ganeshKrishnaIndex < festivalCount; ganeshKrishnaIndex++)
            {
                if (currentYear != Convert.ToInt32(festivalDates[ganeshKrishnaIndex].ToString().Split('/')[2]))
                {
                    currentYear = Convert.ToInt32(festivalDates[ganeshKrishnaIndex].ToString().Split('/')[2]);
                    serialNo = serialNo + 1;
                    row = festivalTable.NewRow();
                    row["SNo"] = serialNo;
                    row["FestivalType"] = festivalType;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = currentYear;
                    row["Vaar"] = 0;
                    row["FestivalValue"] = "";
                    festivalTable.Rows.Add(row);
                }
                serialNo = serialNo + 1;
                row = festivalTable.NewRow();
                row["SNo"] = serialNo;
                row["FestivalType"] = festivalType;
                row["Date"] = Convert.ToInt32(festivalDates[ganeshKrishnaIndex].ToString().Split('/')[0]);
                row["MonthNo"] = Convert.ToInt32(festivalDates[ganeshKrishnaIndex].ToString().Split('/')[1]);
                row["Year"] = Convert.ToInt32(festivalDates[ganeshKrishnaIndex].ToString().Split('/')[2]);
                row["Vaar"] = Convert.ToInt32(weekdays[ganeshKrishnaIndex]);

                if (Convert.ToInt32(festivalKinds[ganeshKrishnaIndex]) == 3)
                {
                    row["FestivalValue"] = MonthNames[Convert.ToInt32(monthIndexes[ganeshKrishnaIndex])];
                }
                else
                {
                    row["FestivalValue"] = festivalNames[ganeshKrishnaIndex].ToString();
                }
                festivalTable.Rows.Add(row);
            }

            // This is kind 3, the last kind of the first column. The first column's row count is
            // taken right after this loop.
            panchang.FillSubEventFlag = false;
            currentYear = 0;
            festivalKey = "Masik Shivaratri";
            festivalCount = panchang.PanchangYearlyFestivalReport_FP(fromDate, festivalKey, 
            Convert.ToByte(3), ref festivalNames, ref festivalDates, ref monthIndexes, ref festivalKinds, ref weekdays, LayoutMode);

            // Tagging this block with 3 puts it under the third title in the first column grid.
            festivalType = 3;
            for (shivaratriIndex = 0; shivaratriIndex < festivalCount; shivaratriIndex++)
            {
                if (currentYear != Convert.ToInt32(festivalDates[shivaratriIndex].ToString().Split('/')[2]))
                {
                    currentYear = Convert.ToInt32(festivalDates[shivaratriIndex].ToString().Split('/')[2]);
                    serialNo = serialNo + 1;
                    row = festivalTable.NewRow();
                    row["SNo"] = serialNo;
                    row["FestivalType"] = festivalType;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = currentYear;
                    row["Vaar"] = 0;
                    row["FestivalValue"] = "";
                    festivalTable.Rows.Add(row);
                }
                serialNo = serialNo + 1;
                row = festivalTable.NewRow();
                row["SNo"] = serialNo;
                row["FestivalType"] = festivalType;
                row["Date"] = Convert.ToInt32(festivalDates[shivaratriIndex].ToString().Split('/')[0]);
                row["MonthNo"] = Convert.ToInt32(festivalDates[shivaratriIndex].ToString().Split('/')[1]);
                row["Year"] = Convert.ToInt32(festivalDates[shivaratriIndex].ToString().Split('/')[2]);
                row["Vaar"] = Convert.ToInt32(weekdays[shivaratriIndex]);

                if (Convert.ToInt32(festivalKinds[shivaratriIndex]) == 3)
                {
                    row["FestivalValue"] = MonthNames[Convert.ToInt32(monthIndexes[shivaratriIndex])];
                }
                else
                {
                    row["FestivalValue"] = festivalNames[shivaratriIndex].ToString();
                }
                festivalTable.Rows.Add(row);
            }

            // At this point serialNo equals the table rows for kinds 1–3, and 3 is added for their
            // three title rows. For example, 12 entries per kind all in one year give 3 × (1 + 12)
            // = 39 rows, so column1RowCount = 42.
            column1RowCount = serialNo + 3;
            panchang.FillSubEventFlag = false;
            currentYear = 0;
            // This is kind 4, the first kind placed in the second column grid.
            festivalKey = "Masik Durgashtami";
            festivalCount = panchang.PanchangYearlyFestivalReport_FP(fromDate, festivalKey, 
            Convert.ToByte(3), ref festivalNames, ref festivalDates, ref monthIndexes, ref festivalKinds, ref weekdays, LayoutMode);

            // Kinds 4, 5 and 6 share the second column. Their combined row count is worked out
            // after the kind 6 loop.
            festivalType = 4;
            for (durgashtamiIndex = 0; durgashtamiIndex < festivalCount; durgashtamiIndex++)
            {
                if (currentYear != Convert.ToInt32(festivalDates[durgashtamiIndex].ToString().Split('/')[2]))
                {
                    currentYear = Convert.ToInt32(festivalDates[durgashtamiIndex].ToString().Split('/')[2]);
                    serialNo = serialNo + 1;
                    row = festivalTable.NewRow();
                    row["SNo"] = serialNo;
                    row["FestivalType"] = festivalType;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = currentYear;
                    row["Vaar"] = 0;
                    row["FestivalValue"] = "";
                    festivalTable.Rows.Add(row);
                }
                serialNo = serialNo + 1;
                row = festivalTable.NewRow();
                row["SNo"] = serialNo;
                row["FestivalType"] = festivalType;
                row["Date"] = Convert.ToInt32(festivalDates[durgashtamiIndex].ToString().Split('/')[0]);
                row["MonthNo"] = Convert.ToInt32(festivalDates[durgashtamiIndex].ToString().Split('/')[1]);
                row["Year"] = Convert.ToInt32(festivalDates[durgashtamiIndex].ToString().Split('/')[2]);
                row["Vaar"] = Convert.ToInt32(weekdays[durgashtamiIndex]);

                if (Convert.ToInt32(festivalKinds[durgashtamiIndex]) == 3)
                {
                    row["FestivalValue"] = MonthNames[Convert.ToInt32(monthIndexes[durgashtamiIndex])];
                }
                else
                {
                    row["FestivalValue"] = festivalNames[durgashtamiIndex].ToString();
                }
                festivalTable.Rows.Add(row);
            }

            // This is kind 5, the second block of the second column.
            panchang.FillSubEventFlag = false;
            currentYear = 0;
            festivalKey = "Masik Kalashtami";
            festivalCount = panchang.PanchangYearlyFestivalReport_FP(fromDate, festivalKey,
            Convert.ToByte(3), ref festivalNames, ref festivalDates, ref monthIndexes, ref festivalKinds, ref weekdays, LayoutMode);

            festivalType = 5;
            for (kalashtamiIndex = 0; kalashtamiIndex < festivalCount; kalashtamiIndex++)
            {
                if (currentYear != Convert.ToInt32(festivalDates[kalashtamiIndex].ToString().Split('/')[2]))
                {
                    currentYear = Convert.ToInt32(festivalDates[kalashtamiIndex].ToString().Split('/')[2]);
                    serialNo = serialNo + 1;
                    row = festivalTable.NewRow();
                    row["SNo"] = serialNo;
                    row["FestivalType"] = festivalType;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = currentYear;
                    row["Vaar"] = 0;
                    row["FestivalValue"] = "";
                    festivalTable.Rows.Add(row);
                }
                serialNo = serialNo + 1;
                row = festivalTable.NewRow();
                row["SNo"] = serialNo;
                row["FestivalType"] = festivalType;
                row["Date"] = Convert.ToInt32(festivalDates[kalashtamiIndex].ToString().Split('/')[0]);
                row["MonthNo"] = Convert.ToInt32(festivalDates[kalashtamiIndex].ToString().Split('/')[1]);
                row["Year"] = Convert.ToInt32(festivalDates[kalashtamiIndex].ToString().Split('/')[2]);
                row["Vaar"] = Convert.ToInt32(weekdays[kalashtamiIndex]);

                if (Convert.ToInt32(festivalKinds[kalashtamiIndex]) == 3)
                {
                    row["FestivalValue"] = MonthNames[Convert.ToInt32(monthIndexes[kalashtamiIndex])];
                }
                else
                {
                    row["FestivalValue"] = festivalNames[kalashtamiIndex].ToString();
                }
                festivalTable.Rows.Add(row);
            }

            // This is kind 6, the last block of the second column.
            panchang.FillSubEventFlag = false;
            currentYear = 0;
            festivalKey = "Amavasya";
            festivalCount = panchang.PanchangYearlyFestivalReport_FP(fromDate, festivalKey,
            Convert.ToByte(3), ref festivalNames, ref festivalDates, ref monthIndexes, ref festivalKinds, ref weekdays, LayoutMode);

            festivalType = 6;
            for (amavasyaIndex = 0; amavasyaIndex < festivalCount; amavasyaIndex++)
            {
                if (currentYear != Convert.ToInt32(festivalDates[amavasyaIndex].ToString().Split('/')[2]))
                {
                    currentYear = Convert.ToInt32(festivalDates[amavasyaIndex].ToString().Split('/')[2]);
                    serialNo = serialNo + 1;
                    row = festivalTable.NewRow();
                    row["SNo"] = serialNo;
                    row["FestivalType"] = festivalType;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = currentYear;
                    row["Vaar"] = 0;
                    row["FestivalValue"] = "";
                    festivalTable.Rows.Add(row);
                }
                serialNo = serialNo + 1;
                row = festivalTable.NewRow();
                row["SNo"] = serialNo;
                row["FestivalType"] = festivalType;
                row["Date"] = Convert.ToInt32(festivalDates[amavasyaIndex].ToString().Split('/')[0]);
                row["MonthNo"] = Convert.ToInt32(festivalDates[amavasyaIndex].ToString().Split('/')[1]);
                row["Year"] = Convert.ToInt32(festivalDates[amavasyaIndex].ToString().Split('/')[2]);
                row["Vaar"] = Convert.ToInt32(weekdays[amavasyaIndex]);

                if (Convert.ToInt32(festivalKinds[amavasyaIndex]) == 3)
                {
                    row["FestivalValue"] = MonthNames[Convert.ToInt32(monthIndexes[amavasyaIndex])];
                }
                else
                {
                    row["FestivalValue"] = festivalNames[amavasyaIndex].ToString();
                }
                festivalTable.Rows.Add(row);
            }

            // column1RowCount − 3 gives back the first column's table rows, so the difference is
            // the rows added for kinds 4–6, and 3 is added for their titles. Continuing the
            // example, if serialNo is now 79, then 79 − 39 + 3 = 43.
            column2RowCount = serialNo - (column1RowCount - 3) + 3;
            panchang.FillSubEventFlag = false;
            currentYear = 0;
            // This is kind 7, the first kind of the third column grid.
            festivalKey = "Pradosh Vrat (S)_FP";
            festivalCount = panchang.PanchangYearlyFestivalReport_FP(fromDate, festivalKey, 
            Convert.ToByte(3), ref festivalNames, ref festivalDates, ref monthIndexes, ref festivalKinds, ref weekdays, LayoutMode);

            // Kinds 7, 8 and 9 fill the third column.
            festivalType = 7;
            for (pradoshShuklaIndex = 0; pradoshShuklaIndex < festivalCount; pradoshShuklaIndex++)
            {
                if (currentYear != Convert.ToInt32(festivalDates[pradoshShuklaIndex].ToString().Split('/')[2]))
                {
                    currentYear = Convert.ToInt32(festivalDates[pradoshShuklaIndex].ToString().Split('/')[2]);
                    serialNo = serialNo + 1;
                    row = festivalTable.NewRow();
                    row["SNo"] = serialNo;
                    row["FestivalType"] = festivalType;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = currentYear;
                    row["Vaar"] = 0;
                    row["FestivalValue"] = "";
                    festivalTable.Rows.Add(row);
                }
                serialNo = serialNo + 1;
                row = festivalTable.NewRow();
                row["SNo"] = serialNo;
                row["FestivalType"] = festivalType;
                row["Date"] = Convert.ToInt32(festivalDates[pradoshShuklaIndex].ToString().Split('/')[0]);
                row["MonthNo"] = Convert.ToInt32(festivalDates[pradoshShuklaIndex].ToString().Split('/')[1]);
                row["Year"] = Convert.ToInt32(festivalDates[pradoshShuklaIndex].ToString().Split('/')[2]);
                row["Vaar"] = Convert.ToInt32(weekdays[pradoshShuklaIndex]);

                if (Convert.ToInt32(festivalKinds[pradoshShuklaIndex]) == 3)
                {
                    row["FestivalValue"] = MonthNames[Convert.ToInt32(monthIndexes[pradoshShuklaIndex])];
                }
                else
                {
                    row["FestivalValue"] = festivalNames[pradoshShuklaIndex].ToString();
                }
                festivalTable.Rows.Add(row);
            }

            // This is kind 8, the middle block of the third column.
            panchang.FillSubEventFlag = false;
            currentYear = 0;
            festivalKey = "Pradosh Vrat (K)_FP";
            festivalCount = panchang.PanchangYearlyFestivalReport_FP(fromDate, festivalKey, 
            Convert.ToByte(3), ref festivalNames, ref festivalDates, ref monthIndexes, ref festivalKinds, ref weekdays, LayoutMode);

            festivalType = 8;
            for (pradoshKrishnaIndex = 0; pradoshKrishnaIndex < festivalCount; pradoshKrishnaIndex++)
            {
                if (currentYear != Convert.ToInt32(festivalDates[pradoshKrishnaIndex].ToString().Split('/')[2]))
                {
                    currentYear = Convert.ToInt32(festivalDates[pradoshKrishnaIndex].ToString().Split('/')[2]);
                    serialNo = serialNo + 1;
                    row = festivalTable.NewRow();
                    row["SNo"] = serialNo;
                    row["FestivalType"] = festivalType;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = currentYear;
                    row["Vaar"] = 0;
                    row["FestivalValue"] = "";
                    festivalTable.Rows.Add(row);
                }
                serialNo = serialNo + 1;
                row = festivalTable.NewRow();
                row["SNo"] = serialNo;
                row["FestivalType"] = festivalType;
                row["Date"] = Convert.ToInt32(festivalDates[pradoshKrishnaIndex].ToString().Split('/')[0]);
                row["MonthNo"] = Convert.ToInt32(festivalDates[pradoshKrishnaIndex].ToString().Split('/')[1]);
                row["Year"] = Convert.ToInt32(festivalDates[pradoshKrishnaIndex].ToString().Split('/')[2]);
                row["Vaar"] = Convert.ToInt32(weekdays[pradoshKrishnaIndex]);

                if (Convert.ToInt32(festivalKinds[pradoshKrishnaIndex]) == 3)
                {
                    row["FestivalValue"] = MonthNames[Convert.ToInt32(monthIndexes[pradoshKrishnaIndex])];
                }
                else
                {
                    row["FestivalValue"] = festivalNames[pradoshKrishnaIndex].ToString();
                }
                festivalTable.Rows.Add(row);
            }

            // This is kind 9, the last block of the third column.
            panchang.FillSubEventFlag = false;
            currentYear = 0;
            festivalKey = "Purnima Vrat";
            festivalCount = panchang.PanchangYearlyFestivalReport_FP(fromDate, festivalKey,
            Convert.ToByte(3), ref festivalNames, ref festivalDates, ref monthIndexes, ref festivalKinds, ref weekdays, LayoutMode);

            festivalType = 9;
            for (purnimaIndex = 0; purnimaIndex < festivalCount; purnimaIndex++)
            {
                if (currentYear != Convert.ToInt32(festivalDates[purnimaIndex].ToString().Split('/')[2]))
                {
                    currentYear = Convert.ToInt32(festivalDates[purnimaIndex].ToString().Split('/')[2]);
                    serialNo = serialNo + 1;
                    row = festivalTable.NewRow();
                    row["SNo"] = serialNo;
                    row["FestivalType"] = festivalType;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = currentYear;
                    row["Vaar"] = 0;
                    row["FestivalValue"] = "";
                    festivalTable.Rows.Add(row);
                }
                serialNo = serialNo + 1;
                row = festivalTable.NewRow();
                row["SNo"] = serialNo;
                row["FestivalType"] = festivalType;
                row["Date"] = Convert.ToInt32(festivalDates[purnimaIndex].ToString().Split('/')[0]);
                row["MonthNo"] = Convert.ToInt32(festivalDates[purnimaIndex].ToString().Split('/')[1]);
                row["Year"] = Convert.ToInt32(festivalDates[purnimaIndex].ToString().Split('/')[2]);
                row["Vaar"] = Convert.ToInt32(weekdays[purnimaIndex]);

                if (Convert.ToInt32(festivalKinds[purnimaIndex]) == 3)
                {
                    row["FestivalValue"] = MonthNames[Convert.ToInt32(monthIndexes[purnimaIndex])];
                }
                else
                {
                    row["FestivalValue"] = festivalNames[purnimaIndex].ToString();
                }
                festivalTable.Rows.Add(row);
            }

            // Subtracting the table rows already given to the first two columns leaves the rows
            // for kinds 7–9, and 3 title rows are added. With serialNo 120 after the earlier
            // example, 120 − 39 − 40 + 3 = 44.
            column3RowCount = serialNo - (column1RowCount - 3) - (column2RowCount - 3) + 3;
            panchang.FillSubEventFlag = false;
            currentYear = 0;
            // This is kind 10, the first of only two kinds in the fourth column.
            festivalKey = "Ekadashi Vrat";
            festivalCount = panchang.PanchangYearlyFestivalReport_FP(fromDate, festivalKey,
            Convert.ToByte(3), ref festivalNames, ref festivalDates, ref monthIndexes, ref festivalKinds, ref weekdays, LayoutMode);

            festivalType = 10;
            for (ekadashiIndex = 0; ekadashiIndex < festivalCount; ekadashiIndex++)
            {
                if (currentYear != Convert.ToInt32(festivalDates[ekadashiIndex].ToString().Split('/')[2]))
                {
                    currentYear = Convert.ToInt32(festivalDates[ekadashiIndex].ToString().Split('/')[2]);
                    serialNo = serialNo + 1;
                    row = festivalTable.NewRow();
                    row["SNo"] = serialNo;
                    row["FestivalType"] = festivalType;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = currentYear;
                    row["Vaar"] = 0;
                    row["FestivalValue"] = "";
                    festivalTable.Rows.Add(row);
                }
                serialNo = serialNo + 1;
                row = festivalTable.NewRow();
                row["SNo"] = serialNo;
                row["FestivalType"] = festivalType;
                row["Date"] = Convert.ToInt32(festivalDates[ekadashiIndex].ToString().Split('/')[0]);
                row["MonthNo"] = Convert.ToInt32(festivalDates[ekadashiIndex].ToString().Split('/')[1]);
                row["Year"] = Convert.ToInt32(festivalDates[ekadashiIndex].ToString().Split('/')[2]);
                row["Vaar"] = Convert.ToInt32(weekdays[ekadashiIndex]);

                if (Convert.ToInt32(festivalKinds[ekadashiIndex]) == 3)
                {
                    row["FestivalValue"] = MonthNames[Convert.ToInt32(monthIndexes[ekadashiIndex])];
                }
                else
                {
                    row["FestivalValue"] = festivalNames[ekadashiIndex].ToString();
                }
                festivalTable.Rows.Add(row);
            }

            // This is kind 11, the last kind, which closes the fourth column.
            panchang.FillSubEventFlag = false;
            currentYear = 0;
            festivalKey = "Shri Satyanarayana Vrat";
            festivalCount = panchang.PanchangYearlyFestivalReport_FP(fromDate, festivalKey, 
            Convert.ToByte(3), ref festivalNames, ref festivalDates, ref monthIndexes, ref festivalKinds, ref weekdays, LayoutMode);

            festivalType = 11;
            for (satyanarayanIndex = 0; satyanarayanIndex < festivalCount; satyanarayanIndex++)
            {
                if (currentYear != Convert.ToInt32(festivalDates[satyanarayanIndex].ToString().Split('/')[2]))
                {
                    currentYear = Convert.ToInt32(festivalDates[satyanarayanIndex].ToString().Split('/')[2]);
                    serialNo = serialNo + 1;
                    row = festivalTable.NewRow();
                    row["SNo"] = serialNo;
                    row["FestivalType"] = festivalType;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = currentYear;
                    row["Vaar"] = 0;
                    row["FestivalValue"] = "";
                    festivalTable.Rows.Add(row);
                }
                serialNo = serialNo + 1;
                row = festivalTable.NewRow();
                row["SNo"] = serialNo;
                row["FestivalType"] = festivalType;
                row["Date"] = Convert.ToInt32(festivalDates[satyanarayanIndex].ToString().Split('/')[0]);
                row["MonthNo"] = Convert.ToInt32(festivalDates[satyanarayanIndex].ToString().Split('/')[1]);
                row["Year"] = Convert.ToInt32(festivalDates[satyanarayanIndex].ToString().Split('/')[2]);
                row["Vaar"] = Convert.ToInt32(weekdays[satyanarayanIndex]);

                if (Convert.ToInt32(festivalKinds[satyanarayanIndex]) == 3)
                {
                    row["FestivalValue"] = MonthNames[Convert.ToInt32(monthIndexes[satyanarayanIndex])];
                }
                else
                {
                    row["FestivalValue"] = festivalNames[satyanarayanIndex].ToString();
                }
                festivalTable.Rows.Add(row);
            }

            // The fourth column holds only kinds 10 and 11, so it adds 2 title rows instead of 3.
            // With serialNo 150 after the example above, 150 − 39 − 40 − 41 + 2 = 32.
            column4RowCount = serialNo - (column1RowCount - 3) - (column2RowCount - 3) - (column3RowCount - 3) + 2;
            festivalTypeCount = 11;
            // Reused to hold the total rows drawn across all columns: table rows plus one title
            // per kind. For example, 150 table rows give 161.
            serialNo = festivalTable.Rows.Count + festivalTypeCount;

            // The margins are copied before the page is started. Only left and top are converted
            // to page coordinates below.
            leftMargin = left;
            rightMargin = right;
            bottomMargin = bottom;

            // The page is started and the layout computed before any size is read. ScaleFactor,
            // MaxScale, widthScale, heightScale, ToPageX and ToPageY are all used after
            // ComputeScaledLayout(width, height), so any value that call sets is already in
            // effect.
            StartPage();
            BaseOffset = 0;
            ComputeScaledLayout(width, height);
            pageLeft = ToPageX(leftMargin);
            pageTop = ToPageY(top);
            // Font sizes use the scale capped at MaxScale, while the column widths below use the
            // uncapped ScaleFactor. For example, a ScaleFactor of 1.8 with a MaxScale of 1.5
            // scales fonts by 1.5 but widths by 1.8.
            fontScale = ScaleFactor;

            if (ScaleFactor > MaxScale)
            {
                fontScale = MaxScale;
            }

            // A non-zero LayoutMode selects the Hindi text and ThemeFontFamily11 throughout. That mode
            // also uses a larger heading and a smaller bracket size. Font sizes are cut to whole
            // numbers after scaling. For example, (10 - 1 + 0) × 1.5 = 13.5 becomes 13.
            if (LayoutMode != 0)
            {
                bodyFontSize = (int)((BaseBodyFontSize - 1 + Padding) * fontScale);
                headerFontSize = (int)((BaseNoteSize + 2 + Padding) * fontScale);
                TitleFontSize = (int)((BaseBodyFontSize + 1 + Padding) * fontScale);
                ValueFontSize = (int)((BaseBodyFontSize - 5 + Padding) * fontScale);
            }
            else
            {
                bodyFontSize = (int)((BaseBodyFontSize - 1 + Padding) * fontScale);
                // In mode 0 the heading is based on BaseNoteSize − 1 instead of + 2. For example,
                // with BaseNoteSize 9, Padding 0 and scale 1.2, the heading is (int)9.6 = 9 here,
                // against (int)13.2 = 13 in the other mode.
                headerFontSize = (int)((BaseNoteSize - 1 + Padding) * fontScale);
                TitleFontSize = (int)((BaseBodyFontSize - 1 + Padding) * fontScale);
                // The bracket size in mode 0 comes from valueBaseSize, while the other mode
                // derives it from BaseBodyFontSize − 5.
                ValueFontSize = (int)((valueBaseSize - 1 + Padding) * fontScale);
            }

            // panelGrid is the outer four-column grid that holds the heading rows and the four
            // column grids. Its size is the requested size scaled by the layout's width and height
            // factors.
            panelGrid = new Grid();
            panelGrid.Width = width * widthScale;
            panelGrid.Height = height * heightScale;
            columnDef = new ColumnDefinition();
            // Each outer column is 160 units scaled by ScaleFactor. The three inner columns of
            // every column grid also add up to 160 (50 + 40 + 70 or 60 + 40 + 60), so the inner
            // grids fill their outer column exactly.
            columnDef.Width = new GridLength(160 * ScaleFactor);
            panelGrid.ColumnDefinitions.Add(columnDef);

            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(160 * ScaleFactor);
            panelGrid.ColumnDefinitions.Add(columnDef);

            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(160 * ScaleFactor);
            panelGrid.ColumnDefinitions.Add(columnDef);

            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(160 * ScaleFactor);
            panelGrid.ColumnDefinitions.Add(columnDef);

            // rowIndex starts at −1 and goes up by one as each outer row is added. It ends at 2,
            // so row 2 is the body row, and the later rules, dividers and helper calls use
            // rowIndex as that row.
            rowIndex = -1;

            panelGrid.RowDefinitions.Add(new RowDefinition());
            rowIndex = rowIndex + 1;
            // Row 0 has a fixed height of 18 × MaxScale. Rows 0 and 1 together hold the heading,
            // which spans both.
            panelGrid.RowDefinitions[rowIndex].Height = new GridLength(18 * MaxScale);
            stackPanel = new StackPanel();
            stackPanel.Orientation = Orientation.Vertical;
            stackPanel.HorizontalAlignment = HorizontalAlignment.Center;

            // hostGrid is the element placed on the page. Its margin puts the panel at the
            // converted left and top, and it has the same scaled size as panelGrid.
            hostGrid = new Grid();
            hostGrid.RowDefinitions.Add(new RowDefinition());
            hostGrid.ColumnDefinitions.Add(new ColumnDefinition());
            viewbox = new Viewbox();
            hostGrid.Margin = new Thickness(pageLeft, pageTop, rightMargin, bottomMargin);
            hostGrid.Width = width * widthScale;
            hostGrid.Height = height * heightScale;
            hostGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = HorizontalAlignment.Left;
            // With Uniform stretch, the Viewbox scales the bordered panel to fit hostGrid while
            // keeping its aspect ratio, and aligns it to the left.
            viewbox.Stretch = System.Windows.Media.Stretch.Uniform;

            panelGrid.RowDefinitions.Add(new RowDefinition());
            rowIndex = rowIndex + 1;
            // Row 1 has the same fixed height as row 0, giving the heading a band of 36 ×
            // MaxScale.
            panelGrid.RowDefinitions[rowIndex].Height = new GridLength(18 * MaxScale);
            text = "Masik Vrat";

            if (LayoutMode != 0)
            {
                // This text is in a legacy-encoded font and shows correctly only in ThemeFontFamily11.
                // It is never rendered with ThemeFontFamily21.
                text = "ekfld ozr";
            }

            // In the non-zero mode the heading goes into a Run in ThemeFontFamily11, with the font
            // set on the Run. In mode 0 the TextBlock itself uses ThemeFontFamily21. Both are
            // bold, centred and drawn in ThemeColor03.
            if (LayoutMode != 0)
            {
                textBlock = new TextBlock();
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                // rowIndex is 1 here, so the heading starts at row 0 and spans rows 0 and 1 and
                // all four columns.
                Grid.SetRow(textBlock, rowIndex - 1);
                Grid.SetRowSpan(textBlock, 2);
                Grid.SetColumn(textBlock, 0);
                Grid.SetColumnSpan(textBlock, columnCount);
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                run = new Run();
                run.FontSize = headerFontSize;
                run.FontFamily = Fonts.ThemeFontFamily11;
                run.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                run.FontWeight = FontWeights.Bold;
                run.Text = text;
                textBlock.Inlines.Add(run);
                panelGrid.Children.Add(textBlock);
            }
            else
            {
                textBlock = new TextBlock();
                textBlock.FontSize = headerFontSize;
                textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                textBlock.FontFamily = Fonts.ThemeFontFamily21;
                textBlock.FontWeight = FontWeights.Bold;
                Grid.SetRow(textBlock, rowIndex - 1);
                Grid.SetRowSpan(textBlock, 2);
                Grid.SetColumn(textBlock, 0);
                Grid.SetColumnSpan(textBlock, columnCount);
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.Text = text;
                panelGrid.Children.Add(textBlock);
            }

            // Row 2 is added without a height, so it takes the default star height: whatever
            // panelGrid height is left after the two fixed heading rows.
            panelGrid.RowDefinitions.Add(new RowDefinition());

            rowIndex = rowIndex + 1;
            cellRow = rowIndex;
            // Each column grid has three inner columns: the festival value in column 0, the
            // weekday in column 1 and the day with month in column 2. Titles and year markers span
            // all three.
            column1Grid = new Grid();
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(50 * ScaleFactor);
            column1Grid.ColumnDefinitions.Add(columnDef);
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(40 * ScaleFactor);
            column1Grid.ColumnDefinitions.Add(columnDef);
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(70 * ScaleFactor);
            column1Grid.ColumnDefinitions.Add(columnDef);

            // One row definition is made per computed row. Title and marker rows get a fixed
            // height when filled; entry rows keep the default star height and split the grid's
            // remaining height equally.
            for (rowCounter1 = 0; rowCounter1 < column1RowCount; rowCounter1++)
            {
                column1Grid.RowDefinitions.Add(new RowDefinition());
            }

            column2Grid = new Grid();
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(50 * ScaleFactor);
            column2Grid.ColumnDefinitions.Add(columnDef);
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(40 * ScaleFactor);
            column2Grid.ColumnDefinitions.Add(columnDef);
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(70 * ScaleFactor);
            column2Grid.ColumnDefinitions.Add(columnDef);

            for (rowCounter2 = 0; rowCounter2 < column2RowCount; rowCounter2++)
            {
                column2Grid.RowDefinitions.Add(new RowDefinition());
            }

            column3Grid = new Grid();
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(50 * ScaleFactor);
            column3Grid.ColumnDefinitions.Add(columnDef);
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(40 * ScaleFactor);
            column3Grid.ColumnDefinitions.Add(columnDef);
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(70 * ScaleFactor);
            column3Grid.ColumnDefinitions.Add(columnDef);

            for (rowCounter3 = 0; rowCounter3 < column3RowCount; rowCounter3++)
            {
                column3Grid.RowDefinitions.Add(new RowDefinition());
            }

            // The fourth column grid is split 60/40/60 instead of 50/40/70, still 160 units in
            // total.
            column4Grid = new Grid();
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(60 * ScaleFactor);
            column4Grid.ColumnDefinitions.Add(columnDef);
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(40 * ScaleFactor);
            column4Grid.ColumnDefinitions.Add(columnDef);
            columnDef = new ColumnDefinition();
            columnDef.Width = new GridLength(60 * ScaleFactor);
            column4Grid.ColumnDefinitions.Add(columnDef);
            for (rowCounter4 = 0; rowCounter4 < column4RowCount; rowCounter4++)
            {
                column4Grid.RowDefinitions.Add(new RowDefinition());
            }

            // All four column grids sit in outer row 2, one per outer column in order.
            Grid.SetRow(column1Grid, rowIndex);
            Grid.SetColumn(column1Grid, 0);
            Grid.SetRow(column2Grid, rowIndex);
            Grid.SetColumn(column2Grid, 1);
            Grid.SetRow(column3Grid, rowIndex);
            Grid.SetColumn(column3Grid, 2);
            Grid.SetRow(column4Grid, rowIndex);
            Grid.SetColumn(column4Grid, 3);

            // cellRow is the next free row in the column grid being filled and is reset for each
            // column. lastFestivalType starts at 0, and since kinds start at 1, the first row read
            // always draws a title.
            lastFestivalType = 0; columnNo = 0; cellRow = 0;

            // Titles are indexed by kind − 1, so kind 1 uses element [0] and kind 11 uses element
            // [10]. The array must keep exactly eleven entries in kind order.
            festivalTitles = new String[11] 
            {
                "Masik Ganesh Chaturthi (Shukla Paksh)", 
                "Masik Ganesh Chaturthi (Krishna Paksh)",
                "Masik Shivratri", 
                "Masik Durgashtami", 
                "Masik Kalashtami",
                "Amavasya", 
                "Pradosh Vrat (Shukla Paksh)", 
                "Pradosh Vrat (Krishna Paksh)", 
                "Purnima",
                "Ekadashi Vrat", 
                "Masik Satya Narayan Vrat"
            };

            if (LayoutMode != 0)
            {
                // These are the same eleven titles for LayoutMode != 0. They are encoded for
                // ThemeFontFamily11, and the order must match the English list.
                festivalTitles = new String[11]
                {
                    "x.ks'k prqFkhZ ¼'kqDy i{k½",
                    "x.ks'k prqFkhZ ¼Ñ\".k i{k½",
                    "ekfld f'kojkf=", 
                    "ekfld nqxkZ\"Veh", 
                    "ekfld dkyk\"Veh",
                    "vekoL;k", 
                    "Án¨\"k ozr ¼'kqDy i{k½", 
                    "Án¨\"k ozr ¼Ñ\".k i{k½", 
                    "iwf.kZek",
                    ",dkn'kh ozr", 
                    "ekfld lR;ukjk;.k ozr"
                };
            }

            dividerColumns = null;

            currentYear = 0;

            // The first column reads kinds 1 to 3 in turn. Titles, markers and entries are stacked
            // downward in the order the rows were added.
            for (typeIndex1 = Convert.ToInt32(1); typeIndex1 <= Convert.ToInt32(3); typeIndex1++)
            {
                // The filter text becomes, for example, "FestivalType=1". Sorting on SNo ascending
                // gives back insertion order, so each year marker comes before its entries.
                festivalRows = festivalTable.Select("FestivalType=" + typeIndex1, "SNo ASC");

                for (entryIndex1 = 0; entryIndex1 < festivalRows.Length; entryIndex1++)
                {
                    // A title is drawn only when the kind differs from the one drawn last. Kinds
                    // only increase, so each kind with at least one row gets exactly one title at
                    // the top of its block. A kind with no rows gets no title, and its reserved
                    // row stays empty.
                    if (lastFestivalType != Convert.ToInt32(festivalRows[entryIndex1]["FestivalType"]))
                    {
                        lastFestivalType = Convert.ToInt32(festivalRows[entryIndex1]["FestivalType"]);
                        cell = new Border();
                        cell.BorderThickness = new Thickness(0.25, 0.25, 0.25, 0.25);
                        cell.Background = new SolidColorBrush(AppSettings.WebTheme.ThemeColor33);
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        // The title always uses ThemeFontFamily11, whichever title array is
                        // active, on a ThemeColor33 background with a thin border on all sides.
                        textBlock.Text = festivalTitles[lastFestivalType - 1];
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        Grid.SetColumnSpan(cell, 3);
                        // The title row is fixed at 16 × MaxScale, so entry rows do not shrink it.
                        // Each kind's rows are counted in column1RowCount, so cellRow never runs
                        // past the last row definition.
                        column1Grid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                        column1Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    } 

                    // MonthNo 0 marks a year marker row. All real entries have a month from the
                    // split date, so this branch is the only one that receives marker rows.
                    if (Convert.ToInt32(festivalRows[entryIndex1]["MonthNo"]) == 0)
                    {
                        cell = new Border();
                        // The marker cell has only top and bottom borders, in ThemeColor31, which
                        // separate one year's block from the next.
                        cell.BorderThickness = new Thickness(0, 0.25, 0, 0.25);
                        cell.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        // The year label is element [3] of the expanded PrnPanchEkadashiRpt
                        // template, followed by the year. The brackets around it are separate runs
                        // in ThemeFontFamily21 at ValueFontSize, while the label uses ThemeFontFamily11.
                        text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEkadashiRpt"), ref Resources)[3] + " " +
                            Convert.ToInt32(festivalRows[entryIndex1]["Year"]);

                        textBlock = new TextBlock();
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        // The label is built from three runs: the opening and closing brackets in
                        // ThemeFontFamily21 at ValueFontSize, and the label text in
                        // ThemeFontFamily11 at bodyFontSize. All are bold, inheriting the
                        // TextBlock's weight.
                        run = new Run();
                        run.Text = "(";
                        run.FontFamily = Fonts.ThemeFontFamily21;
                        run.FontSize = ValueFontSize;
                        textBlock.Inlines.Add(run);
                        run = new Run();
                        run.Text = text;
                        run.FontFamily = Fonts.ThemeFontFamily11;
                        run.FontSize = bodyFontSize;
                        textBlock.Inlines.Add(run);
                        run = new Run();
                        run.Text = ")";
                        run.FontFamily = Fonts.ThemeFontFamily21;
                        run.FontSize = ValueFontSize;
                        textBlock.Inlines.Add(run);
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        Grid.SetColumnSpan(cell, 3);
                        // Marker rows get the same fixed height as title rows, 16 × MaxScale.
                        column1Grid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                        column1Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    }
                    else
                    {
                        // An entry fills one grid row with three separate cells, for the value,
                        // the weekday and the date. cellRow moves on only after the third cell.
                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        textBlock = new TextBlock();
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        // A 5-unit left margin keeps left-aligned value text off the column edge.
                        // The weekday cell between the two is centred instead.
                        textBlock.Margin = new Thickness(5, 0, 0, 0);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        run = new Run();
                        // FestivalValue is either the report's name or the MonthNames lookup
                        // chosen while filling the table.
                        run.Text = festivalRows[entryIndex1]["FestivalValue"].ToString();
                        run.FontFamily = Fonts.ThemeFontFamily11;
                        run.FontSize = bodyFontSize;
                        textBlock.Inlines.Add(run);
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        column1Grid.Children.Add(cell);

                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        // Vaar is the weekday index Panchang returned, used directly as an index
                        // into WeekdayNames.
                        textBlock.Text = WeekdayNames[Convert.ToInt32(festivalRows[entryIndex1]["Vaar"])];
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 1);
                        Grid.SetRow(cell, cellRow);
                        column1Grid.Children.Add(cell);

                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        textBlock.Margin = new Thickness(5, 0, 0, 0);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        // The day is padded to two digits and followed by the month name at
                        // MonthNo − 1. For example, Date 5 and MonthNo 11 give "05 " followed by
                        // MonthNames2[10]. MonthNo 0 never reaches this line, because marker rows
                        // take the other branch.
                        textBlock.Text = String.Format("{0:D2}",
                        Convert.ToInt32(festivalRows[entryIndex1]["Date"])) + " " +
                        MonthNames2[Convert.ToInt32(festivalRows[entryIndex1]["MonthNo"]) - 1];

                        cell.Child = textBlock;

                        Grid.SetColumn(cell, 2);
                        Grid.SetRow(cell, cellRow);
                        column1Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    }
                }
            }

            // Once the first column is filled, cellRow goes back to 0 for the next column grid,
            // and the finished grid is added to panelGrid.
            cellRow = 0;
            columnNo = columnNo + 1;
            panelGrid.Children.Add(column1Grid);

            // The second column reads kinds 4 to 6 exactly as the first column read kinds 1 to 3.
            // lastFestivalType is still 3, so kind 4's first row draws a new title.
            for (typeIndex2 = Convert.ToInt32(4); typeIndex2 <= Convert.ToInt32(6); typeIndex2++)
            {
                festivalRows = festivalTable.Select("FestivalType=" + typeIndex2, "SNo ASC");

                for (entryIndex2 = 0; entryIndex2 < festivalRows.Length; entryIndex2++)
                {
                    if (lastFestivalType != Convert.ToInt32(festivalRows[entryIndex2]["FestivalType"]))
                    {
                        lastFestivalType = Convert.ToInt32(festivalRows[entryIndex2]["FestivalType"]);
                        cell = new Border();
                        cell.BorderThickness = new Thickness(0.25, 0.25, 0.25, 0.25);
                        cell.Background = new SolidColorBrush(AppSettings.WebTheme.ThemeColor33);
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        textBlock.Text = festivalTitles[lastFestivalType - 1];
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        Grid.SetColumnSpan(cell, 3);
                        // This row index is in column2Grid, whose rows were sized from
                        // column2RowCount.
                        column2Grid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                        column2Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    }

                    if (Convert.ToInt32(festivalRows[entryIndex2]["MonthNo"]) == 0)
                    {
                        cell = new Border();
                        cell.BorderThickness = new Thickness(0, 0.25, 0, 0.25);
                        cell.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        // The year label is built the same way as in the first column.
                        text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEkadashiRpt"), ref Resources)[3] + " " +
                        Convert.ToInt32(festivalRows[entryIndex2]["Year"]);

                        textBlock = new TextBlock();
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        run = new Run();
                        run.Text = "(";
                        run.FontFamily = Fonts.ThemeFontFamily21;
                        run.FontSize = ValueFontSize;
                        textBlock.Inlines.Add(run);
                        run = new Run();
                        run.Text = text;
                        run.FontFamily = Fonts.ThemeFontFamily11;
                        run.FontSize = bodyFontSize;
                        textBlock.Inlines.Add(run);
                        run = new Run();
                        run.Text = ")";
                        run.FontFamily = Fonts.ThemeFontFamily21;
                        run.FontSize = ValueFontSize;
                        textBlock.Inlines.Add(run);
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        Grid.SetColumnSpan(cell, 3);
                        column2Grid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                        column2Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    }
                    else
                    {
                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        textBlock = new TextBlock();
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.Margin = new Thickness(5, 0, 0, 0);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        run = new Run();
                        run.Text = festivalRows[entryIndex2]["FestivalValue"].ToString();
                        run.FontFamily = Fonts.ThemeFontFamily11;
                        run.FontSize = bodyFontSize;
                        textBlock.Inlines.Add(run);
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        column2Grid.Children.Add(cell);

                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        // The weekday is looked up the same way as in the first column.
                        textBlock.Text = WeekdayNames[Convert.ToInt32(festivalRows[entryIndex2]["Vaar"])];
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 1);
                        Grid.SetRow(cell, cellRow);
                        column2Grid.Children.Add(cell);

                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        textBlock.Margin = new Thickness(5, 0, 0, 0);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        // Formats the date as a two-digit day plus month name, the same way as the
                        // first column.
                        textBlock.Text = String.Format("{0:D2}",
                        Convert.ToInt32(festivalRows[entryIndex2]["Date"])) + " " +
                        MonthNames2[Convert.ToInt32(festivalRows[entryIndex2]["MonthNo"]) - 1];
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 2);
                        Grid.SetRow(cell, cellRow);
                        column2Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    }
                }
            }

            // cellRow is reset for the third column grid, and the second grid is added to
            // panelGrid.
            cellRow = 0;
            columnNo = columnNo + 1;
            panelGrid.Children.Add(column2Grid);

            // The third column reads kinds 7 to 9. Its first title appears because
            // lastFestivalType is 6 when it starts.
            for (typeIndex3 = Convert.ToInt32(7); typeIndex3 <= Convert.ToInt32(9); typeIndex3++)
            {
                festivalRows = festivalTable.Select("FestivalType=" + typeIndex3, "SNo ASC");

                for (entryIndex3 = 0; entryIndex3 < festivalRows.Length; entryIndex3++)
                {
                    if (lastFestivalType != Convert.ToInt32(festivalRows[entryIndex3]["FestivalType"]))
                    {
                        lastFestivalType = Convert.ToInt32(festivalRows[entryIndex3]["FestivalType"]);

                        cell = new Border();
                        cell.BorderThickness = new Thickness(0.25, 0.25, 0.25, 0.25);
                        cell.Background = new SolidColorBrush(AppSettings.WebTheme.ThemeColor33);
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        textBlock.Text = festivalTitles[lastFestivalType - 1];
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        Grid.SetColumnSpan(cell, 3);
                        // This row index is in column3Grid, whose rows were sized from
                        // column3RowCount.
                        column3Grid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                        column3Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    }

                    if (Convert.ToInt32(festivalRows[entryIndex3]["MonthNo"]) == 0)
                    {
                        cell = new Border();
                        cell.BorderThickness = new Thickness(0, 0.25, 0, 0.25);
                        cell.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEkadashiRpt"), ref Resources)[3] + " " +
                        Convert.ToInt32(festivalRows[entryIndex3]["Year"]);

                        textBlock = new TextBlock();
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        run = new Run();
                        run.Text = "(";
                        run.FontFamily = Fonts.ThemeFontFamily21;
                        run.FontSize = ValueFontSize;
                        textBlock.Inlines.Add(run);
                        run = new Run();
                        run.Text = text;
                        run.FontFamily = Fonts.ThemeFontFamily11;
                        run.FontSize = bodyFontSize;
                        textBlock.Inlines.Add(run);
                        run = new Run();
                        run.Text = ")";
                        run.FontFamily = Fonts.ThemeFontFamily21;
                        run.FontSize = ValueFontSize;
                        textBlock.Inlines.Add(run);
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        Grid.SetColumnSpan(cell, 3);
                        column3Grid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                        column3Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    }
                    else
                    {
                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        textBlock = new TextBlock();
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.Margin = new Thickness(5, 0, 0, 0);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        run = new Run();
                        run.Text = festivalRows[entryIndex3]["FestivalValue"].ToString();
                        run.FontFamily = Fonts.ThemeFontFamily11;
                        run.FontSize = bodyFontSize;
                        textBlock.Inlines.Add(run);
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        column3Grid.Children.Add(cell);

                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        textBlock.Text = WeekdayNames[Convert.ToInt32(festivalRows[entryIndex3]["Vaar"])];
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 1);
                        Grid.SetRow(cell, cellRow);
                        column3Grid.Children.Add(cell);

                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        textBlock.Margin = new Thickness(5, 0, 0, 0);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        textBlock.Text = String.Format("{0:D2}",
                        Convert.ToInt32(festivalRows[entryIndex3]["Date"])) + " " +
                        MonthNames2[Convert.ToInt32(festivalRows[entryIndex3]["MonthNo"]) - 1];
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 2);
                        Grid.SetRow(cell, cellRow);
                        column3Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    }
                }
            }

            // cellRow is reset for the fourth column grid, and the third grid is added to
            // panelGrid.
            cellRow = 0;
            columnNo = columnNo + 1;
            panelGrid.Children.Add(column3Grid);

            // The fourth column reads only kinds 10 and 11, which matches the 2 title rows counted
            // in column4RowCount.
            for (typeIndex4 = Convert.ToInt32(10); typeIndex4 <= Convert.ToInt32(11); typeIndex4++)
            {
                festivalRows = festivalTable.Select("FestivalType=" + typeIndex4, "SNo ASC");

                for (entryIndex4 = 0; entryIndex4 < festivalRows.Length; entryIndex4++)
                {
                    if (lastFestivalType != Convert.ToInt32(festivalRows[entryIndex4]["FestivalType"]))
                    {
                        lastFestivalType = Convert.ToInt32(festivalRows[entryIndex4]["FestivalType"]);
                        cell = new Border();
                        cell.BorderThickness = new Thickness(0.25, 0.25, 0.25, 0.25);
                        cell.Background = new SolidColorBrush(AppSettings.WebTheme.ThemeColor33);
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        textBlock.Text = festivalTitles[lastFestivalType - 1];
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        Grid.SetColumnSpan(cell, 3);
                        // This row index is in column4Grid, whose rows were sized from
                        // column4RowCount.
                        column4Grid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                        column4Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    }

                    if (Convert.ToInt32(festivalRows[entryIndex4]["MonthNo"]) == 0)
                    {
                        cell = new Border();
                        cell.BorderThickness = new Thickness(0, 0.25, 0, 0.25);
                        cell.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEkadashiRpt"), ref Resources)[3] + " " +
                        Convert.ToInt32(festivalRows[entryIndex4]["Year"]);

                        textBlock = new TextBlock();
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        run = new Run();
                        run.Text = "(";
                        run.FontFamily = Fonts.ThemeFontFamily21;
                        run.FontSize = ValueFontSize;
                        textBlock.Inlines.Add(run);
                        run = new Run();
                        run.Text = text;
                        run.FontFamily = Fonts.ThemeFontFamily11;
                        run.FontSize = bodyFontSize;
                        textBlock.Inlines.Add(run);
                        run = new Run();
                        run.Text = ")";
                        run.FontFamily = Fonts.ThemeFontFamily21;
                        run.FontSize = ValueFontSize;
                        textBlock.Inlines.Add(run);
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        Grid.SetColumnSpan(cell, 3);
                        column4Grid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                        column4Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    }
                    else
                    {
                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;

                        textBlock = new TextBlock();
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        // This column uses a 3-unit left margin instead of 5, matching its
                        // narrower 60-unit value column.
                        textBlock.Margin = new Thickness(3, 0, 0, 0);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        run = new Run();
                        run.Text = festivalRows[entryIndex4]["FestivalValue"].ToString();
                        run.FontFamily = Fonts.ThemeFontFamily11;
                        run.FontSize = bodyFontSize;
                        textBlock.Inlines.Add(run);
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 0);
                        Grid.SetRow(cell, cellRow);
                        column4Grid.Children.Add(cell);

                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        textBlock.Text = WeekdayNames[Convert.ToInt32(festivalRows[entryIndex4]["Vaar"])];
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 1);
                        Grid.SetRow(cell, cellRow);
                        column4Grid.Children.Add(cell);

                        cell = new Border();
                        cell.HorizontalAlignment = HorizontalAlignment.Stretch;
                        textBlock = new TextBlock();
                        textBlock.FontSize = bodyFontSize;
                        textBlock.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
                        textBlock.FontFamily = Fonts.ThemeFontFamily11;
                        // The date cell here also uses the 3-unit margin.
                        textBlock.Margin = new Thickness(3, 0, 0, 0);
                        textBlock.HorizontalAlignment = HorizontalAlignment.Left;
                        textBlock.VerticalAlignment = VerticalAlignment.Center;
                        textBlock.Text = String.Format("{0:D2}",
                        Convert.ToInt32(festivalRows[entryIndex4]["Date"])) + " " +
                        MonthNames2[Convert.ToInt32(festivalRows[entryIndex4]["MonthNo"]) - 1];
                        cell.Child = textBlock;
                        Grid.SetColumn(cell, 2);
                        Grid.SetRow(cell, cellRow);
                        column4Grid.Children.Add(cell);
                        cellRow = cellRow + 1;
                    }
                }
            }

            // All four column grids are now in place, and columnNo has counted up to 4.
            cellRow = 0;
            columnNo = columnNo + 1;
            panelGrid.Children.Add(column4Grid);

            // Horizontal rules are drawn as Borders with only a bottom edge in ThemeColor31, each
            // spanning all columnCount columns. The vertical alignment places the single line at
            // the top or bottom of its row.
            line = new Border();
            line.BorderThickness = new Thickness(0, 0, 0, 1);
            line.CornerRadius = new CornerRadius(BorderCornerRadius);
            line.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
            line.HorizontalAlignment = HorizontalAlignment.Stretch;
            line.VerticalAlignment = VerticalAlignment.Top;
            // Row 2 is the body row, so this rule runs along the top of the column grids.
            Grid.SetRow(line, 2);
            Grid.SetColumn(line, 0);
            Grid.SetColumnSpan(line, columnCount);
            panelGrid.Children.Add(line);

            line = new Border();
            line.BorderThickness = new Thickness(0, 0, 0, 1);
            line.CornerRadius = new CornerRadius(BorderCornerRadius);
            line.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
            line.HorizontalAlignment = HorizontalAlignment.Stretch;
            line.VerticalAlignment = VerticalAlignment.Bottom;
            // A second rule in row 2, aligned to the bottom, runs along the bottom of the column
            // grids.
            Grid.SetRow(line, 2);
            Grid.SetColumn(line, 0);
            Grid.SetColumnSpan(line, columnCount);
            panelGrid.Children.Add(line);

            line = new Border();
            line.BorderThickness = new Thickness(0, 0, 0, 1);
            line.CornerRadius = new CornerRadius(BorderCornerRadius);
            line.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
            line.HorizontalAlignment = HorizontalAlignment.Stretch;
            line.VerticalAlignment = VerticalAlignment.Bottom;
            // rowIndex is 2, so this rule sits at the bottom of row 1, just under the heading
            // band.
            Grid.SetRow(line, rowIndex - 1);
            Grid.SetColumn(line, 0);
            Grid.SetColumnSpan(line, columnCount);
            panelGrid.Children.Add(line);

            // Each listed outer column gets a one-unit line on its right edge, so the four columns
            // are separated and the last one is closed on the right.
            dividerColumns = new int[] { 0, 1, 2, 3 };

            for (dividerIndex = 0; dividerIndex < dividerColumns.Length; dividerIndex++)
            {
                line = new Border();
                line.BorderThickness = new Thickness(1, 0, 0, 0);
                line.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                line.HorizontalAlignment = HorizontalAlignment.Right;
                line.VerticalAlignment = VerticalAlignment.Stretch;
                Grid.SetRow(line, 2);
                Grid.SetColumn(line, dividerColumns[dividerIndex]);
                // rowIndex − 1 is 1, so each divider covers only body row 2.
                Grid.SetRowSpan(line, rowIndex - 1);
                panelGrid.Children.Add(line);
            }

            // Without the outer border, the panel's edges are drawn instead from separate lines: a
            // right edge, a left edge and a bottom rule.
            if (!ShowBorder)
            {
                line = new Border();
                line.BorderThickness = new Thickness(1, 0, 0, 0);
                line.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                line.HorizontalAlignment = HorizontalAlignment.Right;
                line.VerticalAlignment = VerticalAlignment.Stretch;
                Grid.SetRow(line, 2);
                // panelGrid has four columns. WPF places a child whose column index is past the
                // last column in the last column, so this right-aligned line is drawn at the right
                // edge of column 3.
                Grid.SetColumn(line, 5);
                // Starting at row 2, a span of rowIndex + 1 = 3 reaches past the last row. WPF
                // limits the span to the rows that exist, so the line covers the body row.
                Grid.SetRowSpan(line, rowIndex + 1);
                panelGrid.Children.Add(line);

                line = new Border();
                line.BorderThickness = new Thickness(1, 0, 0, 0);
                line.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                line.HorizontalAlignment = HorizontalAlignment.Left;
                line.VerticalAlignment = VerticalAlignment.Stretch;
                Grid.SetRow(line, 2);
                Grid.SetColumn(line, 0);
                Grid.SetRowSpan(line, rowIndex + 1);
                panelGrid.Children.Add(line);

                line = new Border();
                line.BorderThickness = new Thickness(0, 0, 0, 1);
                line.CornerRadius = new CornerRadius(BorderCornerRadius);
                line.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                line.HorizontalAlignment = HorizontalAlignment.Stretch;
                line.VerticalAlignment = VerticalAlignment.Bottom;
                // This rule is at the bottom of row 2, closing off the bottom edge of the columns.
                Grid.SetRow(line, rowIndex);
                Grid.SetColumn(line, 0);
                Grid.SetColumnSpan(line, columnCount);
                panelGrid.Children.Add(line);
            }

            outerBorder = new Border();

            // With ShowBorder set, one rounded border in ThemeColor31 surrounds the whole panel,
            // in place of the three separate edge lines.
            if (ShowBorder)
            {
                outerBorder.BorderThickness = new Thickness(1, 1, 1, 1);
                outerBorder.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
                outerBorder.CornerRadius = new CornerRadius(BorderCornerRadius);
            }

            dividerOffset = 1;
            // dividerOffset + 1 is 2 and rowIndex is 2, so the call gets 2, 2 and 2. panelGrid is
            // passed by ref, and it is placed into outerBorder only after both helper calls, so
            // any grid those calls leave in the variable is the one shown.
            AddDividers(ref panelGrid, 2, dividerOffset + 1, rowIndex);
            int markerStart = 1;
            int[] markerColumns = new int[] { 0, 2, 4 };
            // This passes start 1, outer columns 0, 2 and 4, and body row 2, with panelGrid by ref
            // as in the call above.
            AddMarkers(ref panelGrid, markerStart, markerColumns, rowIndex);

            // The elements are nested panelGrid inside outerBorder, inside viewbox, inside
            // hostGrid. The host is then added to fixedPage, which puts the panel on the page
            // started above.
            outerBorder.Child = panelGrid;
            viewbox.Child = outerBorder;
            hostGrid.Children.Add(viewbox);
            fixedPage.Children.Add(hostGrid);
            GlobalFunction.ActiveSet = null;
        }
    }
}
