/*
 * Collects sixteen months of planet events from a LeoCalc.Panchang into one DataTable, then draws
 * them as a four-column WPF grid on fixedPage. The table is filled first, in a fixed order of Type
 * values: 1 for sign entries, 2 for rise/set, 3 for retro/direct and 4 for sankranti. The sub-grid
 * row counts depend on how many rows each Type produced, so layout cannot start until collection
 * ends. Each Type is read back with Select sorted by SNo, and its cells go into rasiGrid1,
 * rasiGrid2, combustGrid or retroGrid. Each of these is attached to mainGrid only when its last
 * row is written. The global LeoCalc.GlobalFunction.OptRahu is switched during collection and
 * restored before layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SolvoTix
{
    /// <summary>
    /// Interaction logic for LeoPrint.xaml
    /// </summary>
    public partial class LeoPrint : UserControl
    {
        /// <summary>
        /// Builds the whole page in one pass: event collection, row counting, font sizing, grid
        /// construction and lines. left and top are converted through ToPageX and ToPageY for the
        /// page margin, while right and bottom go into the margin as given. pageWidth and
        /// pageHeight size both mainGrid and pageGrid through widthScale and heightScale. The
        /// method reads startYear, LayoutMode, ShowBorder and the name arrays (SignNames,
        /// planetNames, MonthNames2, WeekdayNames) from the class. It adds one child, pageGrid, to
        /// fixedPage.
        /// </summary>
        private void BuildPanchangGrid2(double left, double right, double top, double bottom, double pageWidth, double pageHeight)
        {
            // count receives the return value of each Panchang query and bounds the loop over that
            // query's results; it is overwritten by every call.
            int count = 0;
            System.DateTime startDate;

            // The same three Hashtables are passed by ref to every Panchang call and read by
            // integer keys 0 to count-1, so each planet's values are consumed before the next
            // call. eventTimes is read as a number for the planet queries, but as a string split
            // on '/' for the festival report.
            System.Collections.Hashtable eventTimes = null, rasiNumbers = null, eventFlags = null;
            // fromDate and toDate bound every planet query. eventDate is scratch space:
            // NumToDateType overwrites it for each event, and it is later reused as the start date
            // of the second sankranti report.
            LeoCalc.DtType fromDate = default(LeoCalc.DtType), toDate = default(LeoCalc.DtType), eventDate = default(LeoCalc.DtType);
            LeoCalc.TmType eventTime = default(LeoCalc.TmType);

            // The range always opens on 1 January of startYear, whatever the current date.
            startDate = new System.DateTime(startYear, 1, 1);
            fromDate.Day = startDate.Day; fromDate.Month = startDate.Month; fromDate.Year = startDate.Year;

            System.DateTime endDate = new System.DateTime(fromDate.Year, fromDate.Month, fromDate.Day);
            // Sixteen months forward and one day back ends the range on the last day of the
            // sixteenth month. With startYear 2024, 1 Jan 2024 becomes 1 May 2025 and then 30 Apr
            // 2025, so toDate.Month is 4 and toDate.Year is 2025. Each event loop below filters
            // against these two fields.
            endDate = endDate.AddMonths(16);
            endDate = endDate.AddDays(-1);
            toDate.Day = endDate.Day; toDate.Month = endDate.Month; toDate.Year = endDate.Year;


            // One Panchang instance serves every query in this method, including the festival
            // reports whose FillSubEventFlag is cleared on it later.
            LeoCalc.Panchang panchang = new LeoCalc.Panchang();

            System.Data.DataTable table = new System.Data.DataTable();
            System.Data.DataColumnCollection columns = table.Columns;
            // Every event of all four kinds becomes a row here. A row whose Rasi is "" is a year
            // heading, and Date and MonthNo of 0 mark a row without a dated event. Time holds
            // formatted text for Types 1 to 3, but a weekday number as text for Type 4.
            columns.AddRange(new System.Data.DataColumn[] { new System.Data.DataColumn("SNo", typeof(int)), new System.Data.DataColumn("Type", typeof(int)), new System.Data.DataColumn("PlanetNo", typeof(int)), new System.Data.DataColumn("Rasi", typeof(string)), new System.Data.DataColumn("Date", typeof(int)), new System.Data.DataColumn("MonthNo", typeof(int)), new System.Data.DataColumn("Year", typeof(int)), new System.Data.DataColumn("Time", typeof(string)) });


            new DegreeFormatter();

            // serial numbers rows in insertion order, and the grid later replays them through that
            // SNo order. lastYear drives the year-heading rows. The four row counts become the
            // RowDefinition counts of the four sub-grids. columnCount is the span used by the
            // title and the horizontal lines.
            string text = "", timeText = ""; int serial = 0, lastYear = 0; System.Data.DataRow row = null; int firstColumnRows = 0, secondColumnRows = 0, combustRows = 0, retroRows = 0, columnCount = 4, entryType = 1;



            // Type 1 covers planets 1 and 3 to 7 in this loop and planet 8 twice below, which
            // makes eight planet groups in all.
            entryType = 1;
            // rasi entry
            for (byte planet = 1; planet <= 7; planet++)
            {
                // Planet 2 gets no sign-entry group, so this loop produces six groups.
                if (planet == 2) continue;
                // lastYear is reset for each planet, so every group opens with its own year
                // heading even when its first year matches the previous planet's last.
                count = panchang.CallPlanetRasiEntry_FS(fromDate, toDate, planet, false, 0, ref eventTimes, ref rasiNumbers, ref eventFlags); lastYear = 0;
                // When the query reports no change in range, the group gets two rows. The first is
                // a year heading for fromDate's year. The second carries the SignNames text for
                // key 0 of rasiNumbers, with Date and MonthNo 0 and an empty Time. The grid shows
                // that row's date as two Separator2 strings and its time as "---".
                if (count == 0)
                {
                    // lastYear was just set to 0, so this test holds for any nonzero start year
                    // and the heading row is written.
                    if (lastYear != fromDate.Year)
                    {
                        row = table.NewRow(); serial++;
                        row["SNo"] = serial;
                        row["Type"] = entryType;
                        row["PlanetNo"] = planet;
                        row["Rasi"] = "";
                        row["Date"] = 0;
                        row["MonthNo"] = 0;
                        row["Year"] = fromDate.Year;
                        row["Time"] = "";
                        table.Rows.Add(row);
                    }//new year
                    // In the no-change case the number at key 0 indexes SignNames directly,
                    // without the adjustment used for flag 0 below.
                    text = SignNames[Convert.ToInt32(rasiNumbers[0])]; row = table.NewRow(); serial++;
                    row["SNo"] = serial;
                    row["Type"] = entryType;
                    row["PlanetNo"] = planet;
                    row["Rasi"] = text;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = fromDate.Year;
                    row["Time"] = "";
                    table.Rows.Add(row);
                }
                else
                {
                    // Events are taken in key order. That order becomes their SNo order and
                    // therefore their order on the page.
                    for (int index = 0; index < count; index++)
                    {
                        // The same numeric value at this key is decoded twice: here into a date,
                        // and below into a time of day.
                        eventDate.NumToDateType(Convert.ToDouble(eventTimes[index]));
                        // Keeps any event outside toDate's year, and within that year only the
                        // months up to toDate.Month. With toDate at 30 Apr 2025, an event on 12
                        // Mar 2025 passes, one on 3 May 2025 is dropped, and one on 20 Nov 2024
                        // passes because its year differs. A dropped event writes no row and
                        // leaves lastYear as it was.
                        if (eventDate.Year != toDate.Year || eventDate.Month <= toDate.Month)
                        {
                            // A heading row is written whenever a kept event's year differs from
                            // the previous kept event's year. Events on 20 Nov 2024 and 12 Mar
                            // 2025 give these rows: heading 2024, the November event, heading
                            // 2025, the March event.
                            if (lastYear != eventDate.Year)
                            {
                                row = table.NewRow(); serial++;
                                row["SNo"] = serial;
                                row["Type"] = entryType;
                                row["PlanetNo"] = planet;
                                row["Rasi"] = "";
                                row["Date"] = 0;
                                row["MonthNo"] = 0;
                                row["Year"] = eventDate.Year;
                                row["Time"] = "";
                                table.Rows.Add(row);
                            }//new year
                            lastYear = eventDate.Year;
                            row = table.NewRow();
                            // A flag of 0 marks a backward change. The sign shown is the one
                            // before rasiNumbers[index], passed through Modulo with 12 before it
                            // indexes SignNames. Any other flag uses the number as returned.
                            if (Convert.ToInt32(eventFlags[index]) == 0)
                            {
                                text = SignNames[Convert.ToInt32(DegreeFormatter.Modulo(Convert.ToInt32(rasiNumbers[index]) - 1, 12))];
                            }//went back retro
                            else
                            {
                                text = SignNames[Convert.ToInt32(rasiNumbers[index])];
                            }//moving direct
                            // OptCalculationMode, a global setting, chooses TimeToStr or
                            // TimeToStrFull, so the Time text format depends on it.
                            eventTime.NumToTimeType(Convert.ToDouble(eventTimes[index]));
                            if (!LeoCalc.GlobalFunction.OptCalculationMode) timeText = eventTime.TimeToStr(); else timeText = eventTime.TimeToStrFull();
                            // serial is bumped only now, after any heading row took its own
                            // number. This keeps SNo strictly increasing in insertion order, which
                            // the later Select sort relies on.
                            serial++;
                            row["SNo"] = serial;
                            row["Type"] = entryType;
                            row["PlanetNo"] = planet;
                            row["Rasi"] = text;
                            row["Date"] = eventDate.Day;
                            row["MonthNo"] = eventDate.Month;
                            row["Year"] = eventDate.Year;
                            row["Time"] = timeText;
                            table.Rows.Add(row);
                        }//before current month
                    }//loop all Rasi change
                    
                }//entry found
            }//change planet

            // planetNo is one byte variable reused by every section below. The caller's OptRahu is
            // saved because the next two queries set it explicitly; it is restored once both
            // queries are done.
            byte planetNo = 8; bool savedRahuOption = LeoCalc.GlobalFunction.OptRahu; LeoCalc.GlobalFunction.OptRahu = true;
            //rahu
            {
                // Same steps as the planet loop, for planet 8 while OptRahu is true. These rows
                // are filed under PlanetNo 8.
                count = panchang.CallPlanetRasiEntry_FS(fromDate, toDate, planetNo, false, 0, ref eventTimes, ref rasiNumbers, ref eventFlags); lastYear = 0;
                if (count == 0)
                {
                    if (lastYear != fromDate.Year)
                    {
                        row = table.NewRow(); serial++;
                        row["SNo"] = serial;
                        row["Type"] = entryType;
                        row["PlanetNo"] = planetNo;
                        row["Rasi"] = "";
                        row["Date"] = 0;
                        row["MonthNo"] = 0;
                        row["Year"] = fromDate.Year;
                        row["Time"] = "";
                        table.Rows.Add(row);
                    }//new year
                    text = SignNames[Convert.ToInt32(rasiNumbers[0])]; row = table.NewRow(); serial++;
                    row["SNo"] = serial;
                    row["Type"] = entryType;
                    row["PlanetNo"] = planetNo;
                    row["Rasi"] = text;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = fromDate.Year;
                    row["Time"] = "";
                    table.Rows.Add(row);
                }
                else
                {
                    for (int index = 0; index < count; index++)
                    {
                        eventDate.NumToDateType(Convert.ToDouble(eventTimes[index]));
                        if (eventDate.Year != toDate.Year || eventDate.Month <= toDate.Month)
                        {
                            if (lastYear != eventDate.Year)
                            {
                                row = table.NewRow(); serial++;
                                row["SNo"] = serial;
                                row["Type"] = entryType;
                                row["PlanetNo"] = planetNo;
                                row["Rasi"] = "";
                                row["Date"] = 0;
                                row["MonthNo"] = 0;
                                row["Year"] = eventDate.Year;
                                row["Time"] = "";
                                table.Rows.Add(row);
                            }//new year
                            lastYear = eventDate.Year;
                            row = table.NewRow();
                            // The flag-0 rule described in the planet loop applies unchanged to
                            // these events.
                            if (Convert.ToInt32(eventFlags[index]) == 0)
                            {
                                text = SignNames[Convert.ToInt32(DegreeFormatter.Modulo(Convert.ToInt32(rasiNumbers[index]) - 1, 12))];
                            }//went back retro
                            else
                            {
                                text = SignNames[Convert.ToInt32(rasiNumbers[index])];
                            }//moving direct
                            eventTime.NumToTimeType(Convert.ToDouble(eventTimes[index]));
                            if (!LeoCalc.GlobalFunction.OptCalculationMode) timeText = eventTime.TimeToStr(); else timeText = eventTime.TimeToStrFull();
                            serial++;
                            row["SNo"] = serial;
                            row["Type"] = entryType;
                            row["PlanetNo"] = planetNo;
                            row["Rasi"] = text;
                            row["Date"] = eventDate.Day;
                            row["MonthNo"] = eventDate.Month;
                            row["Year"] = eventDate.Year;
                            row["Time"] = timeText;
                            table.Rows.Add(row);
                        }//before current month
                    }//loop all Rasi change

                }//entry found
            }//rahu
            {
                // The query in this block still passes planet 8, but its rows are filed under 9.
                // OptRahu must be false before the call, because that global is the only input
                // that differs from the previous query. The distinct number 9 makes the grid start
                // a new group headed by the second AstroPlanetPanchang item.
                planetNo = 9;
                LeoCalc.GlobalFunction.OptRahu = false;
                count = panchang.CallPlanetRasiEntry_FS(fromDate, toDate, 8, false, 0, ref eventTimes, ref rasiNumbers, ref eventFlags); lastYear = 0;
                if (count == 0)
                {
                    if (lastYear != fromDate.Year)
                    {
                        row = table.NewRow(); serial++;
                        row["SNo"] = serial;
                        row["Type"] = entryType;
                        row["PlanetNo"] = planetNo;
                        row["Rasi"] = "";
                        row["Date"] = 0;
                        row["MonthNo"] = 0;
                        row["Year"] = fromDate.Year;
                        row["Time"] = "";
                        table.Rows.Add(row);
                    }//new year
                    text = SignNames[Convert.ToInt32(rasiNumbers[0])]; row = table.NewRow(); serial++;
                    row["SNo"] = serial;
                    row["Type"] = entryType;
                    row["PlanetNo"] = planetNo;
                    row["Rasi"] = text;
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = fromDate.Year;
                    row["Time"] = "";
                    table.Rows.Add(row);
                }
                else
                {
                    for (int index = 0; index < count; index++)
                    {
                        eventDate.NumToDateType(Convert.ToDouble(eventTimes[index]));
                        if (eventDate.Year != toDate.Year || eventDate.Month <= toDate.Month)
                        {
                            if (lastYear != eventDate.Year)
                            {
                                row = table.NewRow(); serial++;
                                row["SNo"] = serial;
                                row["Type"] = entryType;
                                row["PlanetNo"] = planetNo;
                                row["Rasi"] = "";
                                row["Date"] = 0;
                                row["MonthNo"] = 0;
                                row["Year"] = eventDate.Year;
                                row["Time"] = "";
                                table.Rows.Add(row);
                            }//new year
                            lastYear = eventDate.Year;
                            row = table.NewRow();
                            if (Convert.ToInt32(eventFlags[index]) == 0)
                            {
                                text = SignNames[Convert.ToInt32(DegreeFormatter.Modulo(Convert.ToInt32(rasiNumbers[index]) - 1, 12))];
                            }//went back retro
                            else
                            {
                                text = SignNames[Convert.ToInt32(rasiNumbers[index])];
                            }//moving direct
                            eventTime.NumToTimeType(Convert.ToDouble(eventTimes[index]));
                            if (!LeoCalc.GlobalFunction.OptCalculationMode) timeText = eventTime.TimeToStr(); else timeText = eventTime.TimeToStrFull();
                            serial++;
                            row["SNo"] = serial;
                            row["Type"] = entryType;
                            row["PlanetNo"] = planetNo;
                            row["Rasi"] = text;
                            row["Date"] = eventDate.Day;
                            row["MonthNo"] = eventDate.Month;
                            row["Year"] = eventDate.Year;
                            row["Time"] = timeText;
                            table.Rows.Add(row);
                        }//before current month
                    }//loop all Rasi change

                }//entry found
            }//ketu
            // Puts back the OptRahu value saved before the two planet-8 queries, so code after
            // this method sees what it had before.
            LeoCalc.GlobalFunction.OptRahu = savedRahuOption;

            // The eight extra rows are the grid's planet header rows, one per group: six planets
            // from the loop plus the two planet-8 groups. They are added to the Type 1 rows, which
            // are the only rows in the table at this point.
            int extraRows = 8;
            // serial also jumps ahead by the same eight, so every later SNo stays above all Type 1
            // numbers. For example, 45 table rows give totalRows 53 and halfRows 26.
            serial = table.Rows.Count + extraRows; int totalRows = serial, halfRows = Convert.ToInt32(System.Math.Floor(totalRows / 2d));
            // An even total splits equally between rasiGrid1 and rasiGrid2.
            if (totalRows == halfRows * 2) { firstColumnRows = secondColumnRows = halfRows; }//even number of rows
            else
            {
                // For an odd total, total minus 2×half is 1, so the first column gets the extra
                // row. The second test then yields 0, so the second column keeps halfRows. For 53
                // rows, first is 27 and second is 26.
                firstColumnRows = secondColumnRows = halfRows; if (totalRows - halfRows * 2 > 0) firstColumnRows++; if (totalRows - (halfRows * 2 + 1) > 0) secondColumnRows++;
            }//odd number of rows

            // Labels are read from resources once, before the loops. retroDirectNames serves the
            // retro section. Item 0 of retroDirectShort is appended to flagged rise/set labels.
            // riseSetNames holds items 1 and 2 of the PanchangRiseSet template, so riseSetNames[0]
            // is template item 1.
            string[] retroDirectNames = AppSettings.ExpandResourceTemplate(Resources.GetString("RetroDirectStr"), ref Resources), retroDirectShort = AppSettings.ExpandResourceTemplate(Resources.GetString("RetroDirNm"), ref Resources), riseSetNames = new string[] { AppSettings.ExpandResourceTemplate(Resources.GetString("PanchangRiseSet"), ref Resources)[1], AppSettings.ExpandResourceTemplate(Resources.GetString("PanchangRiseSet"), ref Resources)[2] };
            // startSerial marks where Type 2 begins, so the section's row count can be taken as a
            // difference. planetCount counts planet groups, each of which needs a header row that
            // the table does not hold.
            entryType = 2; int startSerial = serial, planetCount = 0;
            // A nonzero LayoutMode replaces the round brackets with other characters used with
            // that layout's font.
            string openBracket = "(", closeBracket = ")"; if (LayoutMode != 0) { openBracket = "¼"; closeBracket = "½"; }
            // Rise Set Entry
            for (int combustPlanet = 3; combustPlanet <= 7; combustPlanet++)
            {
                planetNo = (byte)combustPlanet;
                // Rise/set is queried for planets 3 to 7 only, and this query fills no sign array.
                count = panchang.CallPlanetCombust_FS(fromDate, toDate, planetNo, ref eventTimes, ref eventFlags); lastYear = 0;
                // With no events, two rows are added: a year heading and a row with MonthNo 0
                // carrying riseSetNames[0]. The nonempty Rasi keeps the grid from taking the
                // second row as a heading. The grid draws that row as three Separator2 pairs, so
                // the label itself is not displayed.
                if (count == 0)
                {
                    planetCount++;
                    row = table.NewRow(); serial++;
                    row["SNo"] = serial;
                    row["Type"] = entryType;
                    row["PlanetNo"] = planetNo;
                    row["Rasi"] = "";
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = eventDate.Year;
                    row["Time"] = "";
                    table.Rows.Add(row);

                    row = table.NewRow(); serial++;
                    row["SNo"] = serial;
                    row["Type"] = entryType;
                    row["PlanetNo"] = planetNo;
                    row["Rasi"] = riseSetNames[0];
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = eventDate.Year;
                    row["Time"] = "";
                    table.Rows.Add(row);
                }//not found
                else
                {
                    // planetCount is bumped once per planet in both branches, so it reaches 5
                    // after this loop.
                    planetCount++;
                    for (int index = 0; index < count; index++)
                    {
                        eventDate.NumToDateType(Convert.ToDouble(eventTimes[index]));

                        if (eventDate.Year != toDate.Year || eventDate.Month <= toDate.Month)
                        {
                            if (lastYear != eventDate.Year)
                            {
                                row = table.NewRow(); serial++;
                                row["SNo"] = serial;
                                row["Type"] = entryType;
                                row["PlanetNo"] = planetNo;
                                row["Rasi"] = "";
                                row["Date"] = 0;
                                row["MonthNo"] = 0;
                                row["Year"] = eventDate.Year;
                                row["Time"] = "";
                                table.Rows.Add(row);
                            }//new year
                            lastYear = eventDate.Year;
                            row = table.NewRow();

                            // Labels alternate by key parity: even keys get riseSetNames[0] and
                            // odd keys riseSetNames[1], so key 3 gives riseSetNames[1]. Only
                            // planets 4 and 6 read eventFlags. A true flag appends
                            // retroDirectShort[0] inside the chosen brackets.
                            if (planetNo == 4 || planetNo == 6)
                            {
                                if (Convert.ToBoolean(eventFlags[index])) text = riseSetNames[index % 2] + openBracket + retroDirectShort[0] + closeBracket;
                                else text = riseSetNames[index % 2];
                            }
                            else
                            {
                                text = riseSetNames[index % 2];
                            }

                            eventTime.NumToTimeType(Convert.ToDouble(eventTimes[index]));
                            if (!LeoCalc.GlobalFunction.OptCalculationMode) timeText = eventTime.TimeToStr(); else timeText = eventTime.TimeToStrFull();
                            serial++;
                            row["SNo"] = serial;
                            row["Type"] = entryType;
                            row["PlanetNo"] = planetNo;
                            row["Rasi"] = text;
                            row["Date"] = eventDate.Day;
                            row["MonthNo"] = eventDate.Month;
                            row["Year"] = eventDate.Year;
                            row["Time"] = timeText;
                            table.Rows.Add(row);
                        }//before current month
                    }//loop all rise set
                }//entry found
            }//change planet
            // Row count for the rise/set column: the rows this section added plus one header per
            // planet. With 20 rows added and planetCount 5, combustRows is 25.
            combustRows = serial - startSerial + planetCount;

            // startSerial moves to the start of Type 3. planetCount restarts so it can count the
            // five retro groups and, later, the sankranti header.
            entryType = 3; startSerial = serial; planetCount = 0;
            // Retro Direct Entry
            for (int retroPlanet = 3; retroPlanet <= 7; retroPlanet++)
            {
                planetNo = (byte)retroPlanet;
                // This query also takes true and 3, and fills rasiNumbers. Only eventTimes and
                // eventFlags are read from its results below.
                count = panchang.CallPlanetRetro_FS(fromDate, toDate, planetNo, true, 3, ref eventTimes, ref rasiNumbers, ref eventFlags); lastYear = 0;
                // As in the rise/set section, a planet with no events gets a year heading and a
                // MonthNo 0 row. retroDirectNames[0] makes that row's Rasi nonempty, so the grid
                // draws it as dashes rather than as a heading.
                if (count == 0)
                {
                    planetCount++;
                    row = table.NewRow(); serial++;
                    row["SNo"] = serial;
                    row["Type"] = entryType;
                    row["PlanetNo"] = planetNo;
                    row["Rasi"] = "";
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = eventDate.Year;
                    row["Time"] = "";
                    table.Rows.Add(row);

                    row = table.NewRow(); serial++;
                    row["SNo"] = serial;
                    row["Type"] = entryType;
                    row["PlanetNo"] = planetNo;
                    row["Rasi"] = retroDirectNames[0];
                    row["Date"] = 0;
                    row["MonthNo"] = 0;
                    row["Year"] = eventDate.Year;
                    row["Time"] = "";
                    table.Rows.Add(row);
                }//not found
                else
                {
                    planetCount++;
                    for (int index = 0; index < count; index++)
                    {
                        eventDate.NumToDateType(Convert.ToDouble(eventTimes[index]));

                        if (eventDate.Year != toDate.Year || eventDate.Month <= toDate.Month)
                        {
                            if (lastYear != eventDate.Year)
                            {
                                row = table.NewRow(); serial++;
                                row["SNo"] = serial;
                                row["Type"] = entryType;
                                row["PlanetNo"] = planetNo;
                                row["Rasi"] = "";
                                row["Date"] = 0;
                                row["MonthNo"] = 0;
                                row["Year"] = eventDate.Year;
                                row["Time"] = "";
                                table.Rows.Add(row);
                            }//new year
                            lastYear = eventDate.Year;
                            row = table.NewRow();
                            // Flags 0 and 1 index retroDirectNames directly, and larger flags are
                            // shifted down by 2. So flag 2 shows the same name as flag 0, and flag
                            // 3 the same name as flag 1.
                            if (Convert.ToInt32(eventFlags[index]) < 2)
                            {
                                text = retroDirectNames[Convert.ToInt32(eventFlags[index])];
                            }//direct retro
                            else
                            {
                                text = retroDirectNames[Convert.ToInt32(eventFlags[index]) - 2];
                            }//rahu ketu
                            eventTime.NumToTimeType(Convert.ToDouble(eventTimes[index]));
                            if (!LeoCalc.GlobalFunction.OptCalculationMode) timeText = eventTime.TimeToStr(); else timeText = eventTime.TimeToStrFull();
                            serial++;
                            row["SNo"] = serial;
                            row["Type"] = entryType;
                            row["PlanetNo"] = planetNo;
                            row["Rasi"] = text;
                            row["Date"] = eventDate.Day;
                            row["MonthNo"] = eventDate.Month;
                            row["Year"] = eventDate.Year;
                            row["Time"] = timeText;
                            table.Rows.Add(row);
                        }//before current month
                    }//loop all retro direct
                }//entry found
            }//change planet



            // Type 4 rows all use PlanetNo 0, so the grid shows them under a single header.
            // FillSubEventFlag is cleared and lastYear reset before the report calls.
            entryType = 4; panchang.FillSubEventFlag = false; lastYear = 0;
            {
                string reportName = "Rasi Sankranti";
                System.Collections.Hashtable festivalNames = null, sankrantiRasi = null, festivalDetails = null, sankrantiWeekday = null;
                // The first report starts at fromDate. The planetCount++ here accounts for the one
                // Sankranti header row that retroGrid needs on top of the table rows.
                count = panchang.PanchangYearlyFestivalReport_FP(fromDate, reportName, 3, ref festivalNames, ref eventTimes, ref sankrantiRasi, ref festivalDetails, ref sankrantiWeekday, LayoutMode); planetCount++;
                for (int index = 0; index < count; index++)
                {
                    // Each eventTimes item is split on '/', with part 0 read as the day, part 1 as
                    // the month and part 2 as the year. The string 14/1/2025 becomes Date 14,
                    // MonthNo 1 and Year 2025. A heading row is added whenever part 2 changes.
                    if (lastYear != Convert.ToInt32(eventTimes[index].ToString().Split('/')[2])) { lastYear = Convert.ToInt32(eventTimes[index].ToString().Split('/')[2]); serial++; row = table.NewRow(); row["SNo"] = serial; row["Type"] = entryType; row["Date"] = 0; row["MonthNo"] = 0; row["Year"] = lastYear; row["PlanetNo"] = 0; row["Rasi"] = ""; row["Time"] = ""; table.Rows.Add(row); }//add year row
                    // The sign number from the report is taken as 1-based, hence the −1. The Time
                    // column holds the weekday value, which is later used as an index into
                    // WeekdayNames.
                    serial++; row = table.NewRow(); row["SNo"] = serial; row["Type"] = entryType; row["Date"] = Convert.ToInt32(eventTimes[index].ToString().Split('/')[0]); row["MonthNo"] = Convert.ToInt32(eventTimes[index].ToString().Split('/')[1]); row["Year"] = Convert.ToInt32(eventTimes[index].ToString().Split('/')[2]); row["PlanetNo"] = 0; row["Rasi"] = SignNames[Convert.ToInt32(sankrantiRasi[index]) - 1]; row["Time"] = sankrantiWeekday[index].ToString(); table.Rows.Add(row);
                }

                // The second report starts in toDate's year at month 1 and supplies the window's
                // final months. lastYear is reset so that year gets its own heading.
                eventDate.Year = toDate.Year; eventDate.Month = 1; eventDate.Day = 0;
                panchang.FillSubEventFlag = false; lastYear = 0;
                count = panchang.PanchangYearlyFestivalReport_FP(eventDate, reportName, 3, ref festivalNames, ref eventTimes, ref sankrantiRasi, ref festivalDetails, ref sankrantiWeekday, LayoutMode);
                for (int index = 0; index < count; index++)
                {
                    if (lastYear != Convert.ToInt32(eventTimes[index].ToString().Split('/')[2])) { lastYear = Convert.ToInt32(eventTimes[index].ToString().Split('/')[2]); serial++; row = table.NewRow(); row["SNo"] = serial; row["Type"] = entryType; row["Date"] = 0; row["MonthNo"] = 0; row["Year"] = lastYear; row["PlanetNo"] = 0; row["Rasi"] = ""; row["Time"] = ""; table.Rows.Add(row); }//add year row
                    // Only months up to toDate.Month are kept from this report, so with toDate in
                    // April, May to December are dropped. The year heading is written before this
                    // test, so it appears even if every event of that year is dropped.
                    if (Convert.ToInt32(eventTimes[index].ToString().Split('/')[1]) > toDate.Month) continue;
                    serial++;
                    row = table.NewRow();
                    row["SNo"] = serial;
                    row["Type"] = entryType;
                    row["Date"] = Convert.ToInt32(eventTimes[index].ToString().Split('/')[0]);
                    row["MonthNo"] = Convert.ToInt32(eventTimes[index].ToString().Split('/')[1]);
                    row["Year"] = Convert.ToInt32(eventTimes[index].ToString().Split('/')[2]);
                    row["PlanetNo"] = 0;
                    row["Rasi"] = SignNames[Convert.ToInt32(sankrantiRasi[index]) - 1];
                    row["Time"] = sankrantiWeekday[index].ToString();
                    table.Rows.Add(row);
                }
            }


            // Row count for the retro column: Type 3 and Type 4 rows plus six headers (five retro
            // planets and one Sankranti), because both sections fill retroGrid.
            retroRows = serial - startSerial + planetCount;  //  no of rows for panchang

            //  Calculate the margins
            double marginLeft = left, marginRight = right, marginBottom = bottom;  //  start : lefttop, right, and bottom

            #region  //----- Size adjustments -----//
            // StartPage and ComputeScaledLayout are called before ToPageX, ToPageY and ScaleFactor
            // are read below.
            StartPage(); BaseOffset = 0;
            ComputeScaledLayout(pageWidth, pageHeight);

            double pageLeft, pageTop, fontScale;
            pageLeft = ToPageX(marginLeft);
            pageTop = ToPageY(top);

            // set size adjustment 
            fontScale = ScaleFactor;
            // fontScale is ScaleFactor capped at MaxScale. Fonts stop growing at the cap, while
            // column widths, which use ScaleFactor directly, keep scaling.
            if (ScaleFactor > MaxScale) { fontScale = MaxScale; }
            // Each size is a base size plus an offset and Padding, multiplied by fontScale and
            // truncated by the int cast. With BaseBodyFontSize 10, Padding 0 and fontScale 1.5,
            // bodyFontSize is (10−1)×1.5 = 13.5, stored as 13. The two layouts differ in their
            // offsets and in the base used for ValueFontSize.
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
                headerFontSize = (int)((BaseNoteSize - 1 + Padding) * fontScale);
                TitleFontSize = (int)((BaseBodyFontSize - 1 + Padding) * fontScale);
                ValueFontSize = (int)((valueBaseSize - 1 + Padding) * fontScale);
            }
            #endregion //----- Size adjustments -----//


            // mainGrid holds the whole table: four equal columns of 160×ScaleFactor, with rows
            // added one at a time as rowNo advances.
            var mainGrid = new Grid
            {
                Width = (pageWidth) * widthScale,
                Height = (pageHeight) * heightScale,
            };

            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(160 * ScaleFactor) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(160 * ScaleFactor) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(160 * ScaleFactor) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(160 * ScaleFactor) });

            // rowNo tracks the index of the last RowDefinition added. It ends at 3, and the
            // line-drawing code derives its rows and spans from that value.
            int rowNo = -1;
            //  ROW 0
            mainGrid.RowDefinitions.Add(new RowDefinition()); rowNo++;
            // Rows 0 and 1 are both 18×MaxScale high, and the title spans both of them.
            mainGrid.RowDefinitions[rowNo].Height = new GridLength(18 * MaxScale); //  title

            //  creat a viewbox for stretching
            var pageGrid = new Grid();
            // pageGrid is a single-cell host that carries the page margin and size. The viewbox in
            // its cell scales the framed mainGrid uniformly to fit, keeping the proportions set by
            // the fixed column widths.
            pageGrid.RowDefinitions.Add(new RowDefinition()); pageGrid.ColumnDefinitions.Add(new ColumnDefinition());            
            var viewbox = new Viewbox();

            pageGrid.Margin = new Thickness(pageLeft, pageTop, marginRight, marginBottom);
            pageGrid.Width = (pageWidth) * widthScale;
            pageGrid.Height = (pageHeight) * heightScale;
            pageGrid.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;

            Grid.SetRow(viewbox, 0);
            Grid.SetColumn(viewbox, 0);
            viewbox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            viewbox.Stretch = System.Windows.Media.Stretch.Uniform;
            //  ROW 1
            mainGrid.RowDefinitions.Add(new RowDefinition()); rowNo++;
            mainGrid.RowDefinitions[rowNo].Height = new GridLength(18 * MaxScale); //  panchang

            #region // Panchang
            // The title has an English form for LayoutMode 0 and a form meant for
            // ThemeFontFamily11 otherwise. The nonzero branch builds it as a bold Run in that
            // font; the zero branch sets Text with ThemeFontFamily21.
            text = "Rasi Entry/Retrogression/Combustion"; if (LayoutMode != 0) text = "lw;kZfn xzg¨a dk jkf'k Áos'k@mn;&vLr@oØh&ekxhZ";
            if (LayoutMode != 0) { var title = new TextBlock { Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), }; Grid.SetRow(title, rowNo - 1); Grid.SetRowSpan(title, 2); Grid.SetColumn(title, 0); Grid.SetColumnSpan(title, columnCount); title.HorizontalAlignment = System.Windows.HorizontalAlignment.Center; title.VerticalAlignment = VerticalAlignment.Center; var titleRun = new System.Windows.Documents.Run { FontSize = headerFontSize, FontFamily = Fonts.ThemeFontFamily11, Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), FontWeight = System.Windows.FontWeights.Bold, Text = text, }; title.Inlines.Add(titleRun); mainGrid.Children.Add(title); }
            else { var title = new TextBlock { FontSize = headerFontSize, Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), FontFamily = Fonts.ThemeFontFamily21, FontWeight = FontWeights.Bold, }; Grid.SetRow(title, rowNo - 1); Grid.SetRowSpan(title, 2); Grid.SetColumn(title, 0); Grid.SetColumnSpan(title, columnCount); title.HorizontalAlignment = System.Windows.HorizontalAlignment.Center; title.VerticalAlignment = VerticalAlignment.Center; title.Text = text; mainGrid.Children.Add(title); }


            
            // Row 2 holds the section headings at 16×MaxScale. It is indexed as 2 directly, which
            // equals rowNo at this point.
            mainGrid.RowDefinitions.Add(new RowDefinition()); rowNo++;
            mainGrid.RowDefinitions[2].Height = new GridLength(16 * MaxScale); //  ROW COl Header Panchang
            text = "Rasi Entry"; if (LayoutMode != 0) text = "jkf'k Áos'k";

            // The sign-entry heading spans columns 0 and 1 because sign entries are split across
            // rasiGrid1 and rasiGrid2. Rise/set and retro/direct get one column each, 2 and 3.
            var border = new Border { BorderThickness = new Thickness(0, 0.25, 0, 0.25), Background = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor33), HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, Child = new TextBlock { Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = System.Windows.VerticalAlignment.Center, Inlines = { new System.Windows.Documents.Run { FontSize = TitleFontSize, FontFamily = Fonts.ThemeFontFamily11, Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), FontWeight = System.Windows.FontWeights.Bold, Text = text } } }, }; Grid.SetRow(border, rowNo); Grid.SetColumn(border, 0); Grid.SetColumnSpan(border, 2); mainGrid.Children.Add(border);
            text = "Rise-Set"; if (LayoutMode != 0) text = "mn;&vLr";
            border = new Border { BorderThickness = new Thickness(0, 0.25, 0, 0.25), Background = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor33), HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, Child = new TextBlock { Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = System.Windows.VerticalAlignment.Center, Inlines = { new System.Windows.Documents.Run { FontSize = TitleFontSize, FontFamily = Fonts.ThemeFontFamily11, Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), FontWeight = System.Windows.FontWeights.Bold, Text = text } } }, }; Grid.SetRow(border, rowNo); Grid.SetColumn(border, 2); mainGrid.Children.Add(border);
            text = "Retro-Direct"; if (LayoutMode != 0) text = "oØh&ekxhZ";
            border = new Border { BorderThickness = new Thickness(0, 0.25, 0, 0.25), Background = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor33), HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, Child = new TextBlock { Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = System.Windows.VerticalAlignment.Center, Inlines = { new System.Windows.Documents.Run { FontSize = TitleFontSize, FontFamily = Fonts.ThemeFontFamily11, Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), FontWeight = System.Windows.FontWeights.Bold, Text = text } } }, }; Grid.SetRow(border, rowNo); Grid.SetColumn(border, 3); mainGrid.Children.Add(border);

            // Row 3 keeps the default star height and receives all four sub-grids, so it takes
            // whatever height the fixed rows leave.
            mainGrid.RowDefinitions.Add(new RowDefinition()); rowNo++;        //  *RowNo 3    
            int cellRow = rowNo;
            // Each sub-grid gets exactly the row count computed earlier. The two sign grids have
            // columns for sign, date and time. The rise/set and retro grids have columns for date,
            // time and label.
            var rasiGrid1 = new Grid();
            rasiGrid1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50 * ScaleFactor) });
            rasiGrid1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60 * ScaleFactor) });
            rasiGrid1.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50 * ScaleFactor) });
            for (int rowIndex = 0; rowIndex < firstColumnRows; rowIndex++) { rasiGrid1.RowDefinitions.Add(new RowDefinition()); }
            var rasiGrid2 = new Grid();
            rasiGrid2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50 * ScaleFactor) });
            rasiGrid2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60 * ScaleFactor) });
            rasiGrid2.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50 * ScaleFactor) });
            for (int rowIndex = 0; rowIndex < secondColumnRows; rowIndex++) { rasiGrid2.RowDefinitions.Add(new RowDefinition()); }
            var combustGrid = new Grid();
            combustGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60 * ScaleFactor) });
            combustGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50 * ScaleFactor) });
            combustGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50 * ScaleFactor) });
            for (int rowIndex = 0; rowIndex < combustRows; rowIndex++) { combustGrid.RowDefinitions.Add(new RowDefinition()); }
            var retroGrid = new Grid();
            retroGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60 * ScaleFactor) });
            retroGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50 * ScaleFactor) });
            retroGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50 * ScaleFactor) });
            for (int rowIndex = 0; rowIndex < retroRows; rowIndex++) { retroGrid.RowDefinitions.Add(new RowDefinition()); }
            // Position is set now, but each sub-grid is added to mainGrid only inside the filling
            // loops, when its last row has been written.
            Grid.SetRow(rasiGrid1, rowNo); Grid.SetColumn(rasiGrid1, 0);
            Grid.SetRow(rasiGrid2, rowNo); Grid.SetColumn(rasiGrid2, 1);
            Grid.SetRow(combustGrid, rowNo); Grid.SetColumn(combustGrid, 2);
            Grid.SetRow(retroGrid, rowNo); Grid.SetColumn(retroGrid, 3);

            // gridIndex and cellRow carry across all four filling loops. cellRow is the next free
            // row of the current sub-grid and returns to 0 whenever a grid fills. planetNo 0
            // ensures the first Type 1 row starts a new group.
            int gridIndex = 0; cellRow = 0; int[] linedColumns = null; lastYear = 0; planetNo = 0;
            #region  //  rasi entries
            // Selecting by Type and sorting by SNo replays rows in insertion order, so each
            // planet's year headings precede its entries.
            System.Data.DataRow[] rows = table.Select("Type=1", "SNo ASC");
            for (int entryIndex = 0; entryIndex < rows.Length; entryIndex++)
            {
                // A change of PlanetNo writes a header row first. Planets 8 and 9 take items 0 and
                // 1 of the AstroPlanetPanchang resource, and all other planets take planetNames.
                if (Convert.ToInt32(rows[entryIndex]["PlanetNo"]) != planetNo)
                {
                    planetNo = Convert.ToByte(rows[entryIndex]["PlanetNo"]); text = planetNames[planetNo]; if (planetNo == 8) text = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroPlanetPanchang"), ref Resources)[0]; else if (planetNo == 9) text = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroPlanetPanchang"), ref Resources)[1];
                    var header = new Border { BorderThickness = new Thickness(0, 0.25, 0, 0.25), BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31), HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, Child = new TextBlock { Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), FontWeight = System.Windows.FontWeights.Bold, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = System.Windows.VerticalAlignment.Center, Inlines = { new System.Windows.Documents.Run { FontFamily = Fonts.ThemeFontFamily11, FontSize = bodyFontSize, Text = text } }, }, };
                    Grid.SetColumn(header, 0); Grid.SetRow(header, cellRow); Grid.SetColumnSpan(header, 3);
                    // Header and year rows get a fixed 16×MaxScale height, while entry rows keep
                    // star height and share the rest. When cellRow reaches firstColumnRows,
                    // rasiGrid1 is attached and filling continues at row 0 of rasiGrid2. A
                    // planet's group can therefore break across the two grids without a repeated
                    // header.
                    if (gridIndex == 0)
                    {
                        rasiGrid1.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                        rasiGrid1.Children.Add(header); cellRow++;
                        if (cellRow >= firstColumnRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(rasiGrid1); }
                    }
                    else if (gridIndex == 1)
                    {
                        rasiGrid2.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                        rasiGrid2.Children.Add(header); cellRow++;
                        if (cellRow >= secondColumnRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(rasiGrid2); }
                    }
                }//change planet 

                planetNo = Convert.ToByte(rows[entryIndex]["PlanetNo"]);
                // An empty Rasi marks a year heading. It spans all three columns and shows the
                // fourth item of PrnPanchEkadashiRpt and the year, between brackets set in
                // ThemeFontFamily21.
                if (rows[entryIndex]["Rasi"].ToString() == "")
                {
                    var yearCell = new Border { HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, Child = new TextBlock { Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), FontWeight = System.Windows.FontWeights.Bold, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = System.Windows.VerticalAlignment.Center, Inlines = { new System.Windows.Documents.Run { Text = "(", FontFamily = this.Fonts.ThemeFontFamily21, FontSize = ValueFontSize, }, new System.Windows.Documents.Run { Text = text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEkadashiRpt"), ref Resources)[3] + " " + Convert.ToInt32(rows[entryIndex]["Year"]), FontFamily = this.Fonts.ThemeFontFamily11, FontSize = bodyFontSize, }, new System.Windows.Documents.Run { Text = ")",  FontFamily = this.Fonts.ThemeFontFamily21, FontSize = ValueFontSize } }, }, }; Grid.SetColumn(yearCell, 0); Grid.SetRow(yearCell, cellRow); Grid.SetColumnSpan(yearCell, 3); if (gridIndex == 0) { rasiGrid1.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale); } else if (gridIndex == 1) { rasiGrid2.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale); }
                    if (gridIndex == 0) { rasiGrid1.Children.Add(yearCell); cellRow++; if (cellRow >= firstColumnRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(rasiGrid1); } }
                    else if (gridIndex == 1) { rasiGrid2.Children.Add(yearCell); cellRow++; if (cellRow >= secondColumnRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(rasiGrid2); } }
                }//not found
                else
                {
                    var cell = new Border
                    {
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                        Child = new TextBlock
                        {
                            Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                            Margin = new Thickness(5, 0, 0, 0),
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Left, 
                            VerticalAlignment = System.Windows.VerticalAlignment.Center, 
                            Inlines = 
                            {
                                new System.Windows.Documents.Run { 
                                    Text = rows[entryIndex]["Rasi"].ToString(), 
                                    FontFamily = Fonts.ThemeFontFamily11, 
                                    FontSize = bodyFontSize }
                            },
                        },
                    };
                    // All three cells of one entry share the same cellRow. cellRow advances, and
                    // the full-grid check runs, only after the third cell.
                    Grid.SetColumn(cell, 0); Grid.SetRow(cell, cellRow);
                    if (gridIndex == 0) rasiGrid1.Children.Add(cell);
                    else if (gridIndex == 1) rasiGrid2.Children.Add(cell);

                    // A row with an empty Time is the no-event row and shows two Separator2
                    // strings. Otherwise Date is zero-padded and MonthNo indexes MonthNames2 from
                    // one, so Date 5 and MonthNo 3 give "05 " followed by MonthNames2[2].
                    text = ((rows[entryIndex]["Time"].ToString() == "") ? string.Concat(Separator2, Separator2) : (string.Format("{0:D2}", Convert.ToInt32(rows[entryIndex]["Date"])) + " " + MonthNames2[Convert.ToInt32(rows[entryIndex]["MonthNo"]) - 1]));
                    cell = new Border
                    {
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                        Child = new TextBlock
                        {
                            FontSize = bodyFontSize,
                            Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                            FontFamily = Fonts.ThemeFontFamily11,
                            Margin = new Thickness(5, 0, 0, 0),
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                            VerticalAlignment = System.Windows.VerticalAlignment.Center,
                            Text = text, 
                        },
                    };
                    Grid.SetColumn(cell, 1); Grid.SetRow(cell, cellRow);
                    if (gridIndex == 0) rasiGrid1.Children.Add(cell);
                    else if (gridIndex == 1) rasiGrid2.Children.Add(cell);

                    // The time column uses ValueFontSize and ThemeFontFamily21, and shows "---"
                    // for the no-event row.
                    cell = new Border
                    {
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,
                        Child = new TextBlock
                        {
                            FontSize = ValueFontSize,
                            Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                            FontFamily = Fonts.ThemeFontFamily21,                            
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                            VerticalAlignment = System.Windows.VerticalAlignment.Center,
                            Text = (rows[entryIndex]["Time"].ToString() == "") ? "---" : rows[entryIndex]["Time"].ToString(), 
                        },
                    };
                    Grid.SetColumn(cell, 2); Grid.SetRow(cell, cellRow);
                    if (gridIndex == 0) { rasiGrid1.Children.Add(cell); cellRow++; if (cellRow >= firstColumnRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(rasiGrid1); } }
                    else if (gridIndex == 1) { rasiGrid2.Children.Add(cell); cellRow++; if (cellRow >= secondColumnRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(rasiGrid2); } }


                }//found value
            }//loop through planets


            #endregion //  rasi entries

            #region  //  rise set entries
            // Rise/set rows fill combustGrid only; gridIndex still increments when it fills but no
            // longer selects a grid. cellRow is 0 here only if both sign grids received exactly
            // their computed rows. planetNo still holds 9 from the last sign group, so the first
            // rise/set row, planet 3, writes a header.
            rows = table.Select("Type=2", "SNo ASC");
            for (int entryIndex = 0; entryIndex < rows.Length; entryIndex++)
            {
                if (Convert.ToInt32(rows[entryIndex]["PlanetNo"]) != planetNo)
                {
                    var header = new Border
                    {
                        BorderThickness = new Thickness(0, 0.25, 0, 0.25),
                        BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                        

                        Child = new TextBlock
                        {
                            Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03),
                            FontWeight = System.Windows.FontWeights.Bold,
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                            VerticalAlignment = System.Windows.VerticalAlignment.Center,
                            Inlines = {
                                new System.Windows.Documents.Run {
                                    FontFamily = Fonts.ThemeFontFamily11,
                                    FontSize = bodyFontSize,
                                    Text = (text = planetNames[Convert.ToByte(rows[entryIndex]["PlanetNo"])])
                                    }
                                },
                        },
                    };
                    planetNo = Convert.ToByte(rows[entryIndex]["PlanetNo"]); text = planetNames[planetNo];
                    
                    Grid.SetColumn(header, 0); Grid.SetRow(header, cellRow);
                    Grid.SetColumnSpan(header, 3);
                    // Planet headers are fixed at 16×MaxScale, and dated rows keep star height.
                    combustGrid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                    combustGrid.Children.Add(header); cellRow++;
                    if (cellRow >= combustRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(combustGrid); }
                }//change planet 

                planetNo = Convert.ToByte(rows[entryIndex]["PlanetNo"]);
                if (rows[entryIndex]["Rasi"].ToString() == "")
                {
                    var yearCell = new Border { HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, Child = new TextBlock { Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), FontWeight = System.Windows.FontWeights.Bold, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = System.Windows.VerticalAlignment.Center, Inlines = { new System.Windows.Documents.Run { Text = "(", FontFamily = this.Fonts.ThemeFontFamily21, FontSize = ValueFontSize, }, new System.Windows.Documents.Run { Text = text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEkadashiRpt"), ref Resources)[3] + " " + Convert.ToInt32(rows[entryIndex]["Year"]), FontFamily = this.Fonts.ThemeFontFamily11, FontSize = bodyFontSize, }, new System.Windows.Documents.Run { Text = ")",  FontFamily = this.Fonts.ThemeFontFamily21, FontSize = ValueFontSize } }, }, }; Grid.SetColumn(yearCell, 0); Grid.SetRow(yearCell, cellRow); Grid.SetColumnSpan(yearCell, 3);
                    combustGrid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale); combustGrid.Children.Add(yearCell); cellRow++;
                    if (cellRow >= combustRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(combustGrid); }
                }//not found
                else
                {
                    // MonthNo 0 marks a planet's no-event row, drawn as three Separator2 pairs in
                    // place of its label.
                    if (Convert.ToInt32(rows[entryIndex]["MonthNo"]) == 0)
                    {
                        var cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = bodyFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily11,                                
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Text = string.Concat(Separator2, Separator2),

                            },
                        };
                        
                        Grid.SetColumn(cell, 0); Grid.SetRow(cell, cellRow);
                        combustGrid.Children.Add(cell);

                        cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = bodyFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily11,                                
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Text = string.Concat(Separator2, Separator2), 
                            },
                        };
                        
                        Grid.SetColumn(cell, 1); Grid.SetRow(cell, cellRow);
                        combustGrid.Children.Add(cell);

                        cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = bodyFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily11, 
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Text = string.Concat(Separator2, Separator2), 
                            },
                        };
                        
                        Grid.SetColumn(cell, 2); Grid.SetRow(cell, cellRow);
                        combustGrid.Children.Add(cell);
                    }//direct or retro
                    else
                    {

                        // A dated rise/set row shows the zero-padded day with its month name, then
                        // the time in ValueFontSize, then the rise/set label right-aligned in
                        // column 2.
                        var cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = bodyFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily11,
                                Margin = new Thickness(5, 0, 0, 0),
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center, 
                                Text = string.Format("{0:D2}", Convert.ToInt32(rows[entryIndex]["Date"])) + " " + MonthNames2[Convert.ToInt32(rows[entryIndex]["MonthNo"]) - 1], 
                            },
                        };
                        
                        Grid.SetColumn(cell, 0); Grid.SetRow(cell, cellRow);
                        combustGrid.Children.Add(cell);
                        cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = ValueFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily21,
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Text = rows[entryIndex]["Time"].ToString(), 
                            },
                        };
                        
                        Grid.SetColumn(cell, 1); Grid.SetRow(cell, cellRow);
                        combustGrid.Children.Add(cell);

                        cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                Margin = new Thickness(0, 0, 5, 0),
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Inlines = { new System.Windows.Documents.Run { Text = rows[entryIndex]["Rasi"].ToString(), FontFamily = Fonts.ThemeFontFamily11, FontSize = bodyFontSize } },
                            },
                        };
                        Grid.SetColumn(cell, 2); Grid.SetRow(cell, cellRow);
                        combustGrid.Children.Add(cell);
                    }//time entry
                    // cellRow advances once per entry row, after its three cells are placed.
                    // Reaching combustRows attaches combustGrid.
                    cellRow++;
                    if (cellRow >= combustRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(combustGrid); }
                }//found value
            }//loop through planets
            #endregion //  rise set entries

            #region  //  retro direct
            // Retro/direct rows follow the same drawing rules as rise/set, but in retroGrid.
            // planetNo holds 7 from the rise/set loop and the first retro planet is 3, so a header
            // is written first.
            rows = table.Select("Type=3", "SNo ASC");
            for (int entryIndex = 0; entryIndex < rows.Length; entryIndex++)
            {
                if (Convert.ToInt32(rows[entryIndex]["PlanetNo"]) != planetNo)
                {
                    var header = new Border
                    {
                        BorderThickness = new Thickness(0, 0.25, 0, 0.25),
                        BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                        
                        Child = new TextBlock
                        {
                            Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03),
                            FontWeight = System.Windows.FontWeights.Bold,                            
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                            VerticalAlignment = System.Windows.VerticalAlignment.Center,                            
                            Inlines = { new System.Windows.Documents.Run { FontFamily = Fonts.ThemeFontFamily11, FontSize = bodyFontSize, Text = (text = planetNames[Convert.ToByte(rows[entryIndex]["PlanetNo"])]) } },
                        },
                    };
                    planetNo = Convert.ToByte(rows[entryIndex]["PlanetNo"]); text = planetNames[planetNo];
                    Grid.SetColumn(header, 0); Grid.SetRow(header, cellRow);
                    Grid.SetColumnSpan(header, 3);
                    retroGrid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale);
                    retroGrid.Children.Add(header); cellRow++;
                    if (cellRow >= retroRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(retroGrid); }
                }//change planet
                planetNo = Convert.ToByte(rows[entryIndex]["PlanetNo"]);
                if (rows[entryIndex]["Rasi"].ToString() == "")
                {
                    // Year headings here match those of the other sections, at a fixed 16×MaxScale
                    // height.
                    var yearCell = new Border { HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, Child = new TextBlock { Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), FontWeight = System.Windows.FontWeights.Bold, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = System.Windows.VerticalAlignment.Center, Inlines = { new System.Windows.Documents.Run { Text = "(", FontFamily = this.Fonts.ThemeFontFamily21, FontSize = ValueFontSize, }, new System.Windows.Documents.Run { Text = text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEkadashiRpt"), ref Resources)[3] + " " + Convert.ToInt32(rows[entryIndex]["Year"]), FontFamily = this.Fonts.ThemeFontFamily11, FontSize = bodyFontSize, }, new System.Windows.Documents.Run { Text = ")",  FontFamily = this.Fonts.ThemeFontFamily21, FontSize = ValueFontSize } }, }, }; Grid.SetColumn(yearCell, 0); Grid.SetRow(yearCell, cellRow); Grid.SetColumnSpan(yearCell, 3);
                    retroGrid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale); retroGrid.Children.Add(yearCell); cellRow++;
                    if (cellRow >= retroRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(retroGrid); }
                }//not found
                else
                {
                    if (Convert.ToInt32(rows[entryIndex]["MonthNo"]) == 0)
                    {
                        var cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = bodyFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily11,                                
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Text = string.Concat(Separator2, Separator2),

                            },
                        };
                        
                        Grid.SetColumn(cell, 0); Grid.SetRow(cell, cellRow);
                        retroGrid.Children.Add(cell);

                        cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = bodyFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily11,                                
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Text = string.Concat(Separator2, Separator2), 
                            },
                        };
                        
                        Grid.SetColumn(cell, 1); Grid.SetRow(cell, cellRow);
                        retroGrid.Children.Add(cell);

                        cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = bodyFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily11,                                
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Text = string.Concat(Separator2, Separator2), 
                            },
                        };
                        
                        Grid.SetColumn(cell, 2); Grid.SetRow(cell, cellRow);
                        retroGrid.Children.Add(cell);
                    }//direct or retro
                    else
                    {

                        var cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = bodyFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily11,
                                Margin = new Thickness(5, 0, 0, 0),
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center, 
                                Text = string.Format("{0:D2}", Convert.ToInt32(rows[entryIndex]["Date"])) + " " + MonthNames2[Convert.ToInt32(rows[entryIndex]["MonthNo"]) - 1],
                            },
                        };
                        
                        Grid.SetColumn(cell, 0); Grid.SetRow(cell, cellRow);
                        retroGrid.Children.Add(cell);
                        cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = ValueFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily21,
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Text = rows[entryIndex]["Time"].ToString(), 
                            },
                        };
                        
                        Grid.SetColumn(cell, 1); Grid.SetRow(cell, cellRow);
                        retroGrid.Children.Add(cell);

                        cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                Margin = new Thickness(0, 0, 5, 0),
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Inlines = { new System.Windows.Documents.Run { Text = rows[entryIndex]["Rasi"].ToString(), FontFamily = Fonts.ThemeFontFamily11, FontSize = bodyFontSize } },
                            },
                        };
                        
                        Grid.SetColumn(cell, 2); Grid.SetRow(cell, cellRow);
                        retroGrid.Children.Add(cell);
                    }//time entry
                    cellRow++;
                    if (cellRow >= retroRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(retroGrid); }
                }//found value
            }//loop through planets
            #endregion //  retro direct
            #endregion  // Panchang

            #region  //  sankranti
            {
                // planetNo is set to 1 so the first sankranti row, whose PlanetNo is 0, writes the
                // one Sankranti header. Every later Type 4 row also has PlanetNo 0, so no second
                // header follows.
                planetNo = 1;
                rows = table.Select("Type=4", "SNo ASC");
                for (int entryIndex = 0; entryIndex < rows.Length; entryIndex++)
                {
                    if (Convert.ToInt32(rows[entryIndex]["PlanetNo"]) != planetNo)
                    {
                        var header = new Border
                        {
                            BorderThickness = new Thickness(0, 0.5, 0, 0.5),
                            BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31),
                            Background = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor33),
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03),
                                FontWeight = System.Windows.FontWeights.Bold,
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Inlines = 
                                { 
                                    new System.Windows.Documents.Run 
                                    { 
                                        // The header text is "Sankranti" when LayoutMode is 0 and
                                        // a form for ThemeFontFamily11 otherwise. It uses
                                        // TitleFontSize instead of the body size.
                                        Text = (text = (LayoutMode == 0) ? ("Sankranti") : ("laØkafr")),
                                        FontFamily = Fonts.ThemeFontFamily11, 
                                        FontSize = TitleFontSize }
                                },
                            }
                        };
                        planetNo = Convert.ToByte(rows[entryIndex]["PlanetNo"]);
                        
                        Grid.SetColumn(header, 0); Grid.SetRow(header, cellRow);
                        Grid.SetColumnSpan(header, 3);
                        // This header is 18×MaxScale with a background, and it continues in
                        // retroGrid directly after the last retro row.
                        retroGrid.RowDefinitions[cellRow].Height = new GridLength(18 * MaxScale);
                        retroGrid.Children.Add(header); cellRow++;
                        if (cellRow >= retroRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(retroGrid); }
                    }//change planet

                    planetNo = Convert.ToByte(rows[entryIndex]["PlanetNo"]);
                    if (rows[entryIndex]["Rasi"].ToString() == "")
                    {
                        var yearCell = new Border { HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, Child = new TextBlock { Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor03), FontWeight = System.Windows.FontWeights.Bold, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = System.Windows.VerticalAlignment.Center, Inlines = { new System.Windows.Documents.Run { Text = "(", FontFamily = this.Fonts.ThemeFontFamily21, FontSize = ValueFontSize, }, new System.Windows.Documents.Run { Text = text = AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchEkadashiRpt"), ref Resources)[3] + " " + Convert.ToInt32(rows[entryIndex]["Year"]), FontFamily = this.Fonts.ThemeFontFamily11, FontSize = bodyFontSize, }, new System.Windows.Documents.Run { Text = ")",  FontFamily = this.Fonts.ThemeFontFamily21, FontSize = ValueFontSize } }, }, }; Grid.SetColumn(yearCell, 0); Grid.SetRow(yearCell, cellRow); Grid.SetColumnSpan(yearCell, 3);
                        retroGrid.RowDefinitions[cellRow].Height = new GridLength(16 * MaxScale); retroGrid.Children.Add(yearCell); cellRow++;
                        if (cellRow >= retroRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(retroGrid); }
                    }//not found
                    else
                    {
                        // A sankranti row shows its date, its weekday and its SignNames text, in
                        // place of the date, time and label of the sections above.
                        var cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = bodyFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily11,
                                Margin = new Thickness(5, 0, 0, 0),
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Left, 
                                VerticalAlignment = System.Windows.VerticalAlignment.Center, 
                                Text = string.Format("{0:D2}", Convert.ToInt32(rows[entryIndex]["Date"])) + " " + MonthNames2[Convert.ToInt32(rows[entryIndex]["MonthNo"]) - 1], 
                            },
                        };
                        
                        Grid.SetColumn(cell, 0); Grid.SetRow(cell, cellRow);
                        retroGrid.Children.Add(cell);
                        cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                FontSize = bodyFontSize,
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                FontFamily = Fonts.ThemeFontFamily11,
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Text = WeekdayNames[Convert.ToInt32(rows[entryIndex]["Time"])], 
                            },
                        };
                        
                        Grid.SetColumn(cell, 1); Grid.SetRow(cell, cellRow);
                        retroGrid.Children.Add(cell);

                        cell = new Border
                        {
                            HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch,                            
                            Child = new TextBlock
                            {
                                Foreground = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor10),
                                Margin = new Thickness(0, 0, 5, 0),
                                HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
                                VerticalAlignment = System.Windows.VerticalAlignment.Center,
                                Inlines = { new System.Windows.Documents.Run { Text = rows[entryIndex]["Rasi"].ToString(), FontFamily = Fonts.ThemeFontFamily11, FontSize = bodyFontSize } },
                            },
                        };
                        
                        Grid.SetColumn(cell, 2); Grid.SetRow(cell, cellRow);
                        retroGrid.Children.Add(cell);
                        cellRow++;
                        // retroGrid is attached only when this check succeeds. That relies on
                        // retroRows counting the retro rows, the sankranti rows and all six
                        // headers.
                        if (cellRow >= retroRows) { cellRow = 0; gridIndex++; mainGrid.Children.Add(retroGrid); }

                    }//time entry
                }//loop through planets
            }
            #endregion  // sankranti

            #region  //  lines
            // The section-heading row 2 gets lines on both its top and bottom edges, across all
            // columnCount columns.
            border = new Border { BorderThickness = new Thickness(0, 0, 0, 1), CornerRadius = new CornerRadius(BorderCornerRadius), BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31), HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, VerticalAlignment = System.Windows.VerticalAlignment.Top }; Grid.SetRow(border, 2); Grid.SetColumn(border, 0); Grid.SetColumnSpan(border, columnCount); mainGrid.Children.Add(border);
            border = new Border { BorderThickness = new Thickness(0, 0, 0, 1), CornerRadius = new CornerRadius(BorderCornerRadius), BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31), HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, VerticalAlignment = System.Windows.VerticalAlignment.Bottom }; Grid.SetRow(border, 2); Grid.SetColumn(border, 0); Grid.SetColumnSpan(border, columnCount); mainGrid.Children.Add(border);
            // rowNo - 1 is 2 at this point, so this line also lies on row 2's bottom edge.
            border = new Border { BorderThickness = new Thickness(0, 0, 0, 1), CornerRadius = new CornerRadius(BorderCornerRadius), BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31), HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, VerticalAlignment = System.Windows.VerticalAlignment.Bottom }; Grid.SetRow(border, rowNo - 1); Grid.SetColumn(border, 0); Grid.SetColumnSpan(border, columnCount); mainGrid.Children.Add(border);
            // Vertical lines run on the right edge of columns 1, 2 and 3 from row 2 down. They
            // separate the sign, rise/set and retro sections; column 3's right edge is the outer
            // edge.
            linedColumns = new int[] { 1, 2, 3 };
            for (int lineIndex = 0; lineIndex < linedColumns.Length; lineIndex++)
            {
                border = new Border { BorderThickness = new Thickness(1, 0, 0, 0), BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31), HorizontalAlignment = System.Windows.HorizontalAlignment.Right, VerticalAlignment = System.Windows.VerticalAlignment.Stretch }; Grid.SetRow(border, 2); Grid.SetColumn(border, linedColumns[lineIndex]); Grid.SetRowSpan(border, rowNo - 1); mainGrid.Children.Add(border);
            }
            // The line between the two sign columns starts at row 3, so it does not cut through
            // the heading that spans columns 0 and 1.
            border = new Border { BorderThickness = new Thickness(1, 0, 0, 0), BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31), HorizontalAlignment = System.Windows.HorizontalAlignment.Right, VerticalAlignment = System.Windows.VerticalAlignment.Stretch }; Grid.SetRow(border, 3); Grid.SetColumn(border, 0); Grid.SetRowSpan(border, rowNo); mainGrid.Children.Add(border);




            // Without ShowBorder, the outer edges are drawn as separate borders. With it, the
            // frame below supplies the outline with rounded corners.
            if (!ShowBorder)
            {
                //right
                border = new Border { BorderThickness = new Thickness(1, 0, 0, 0), BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31), HorizontalAlignment = System.Windows.HorizontalAlignment.Right, VerticalAlignment = System.Windows.VerticalAlignment.Stretch }; Grid.SetRow(border, 2); Grid.SetColumn(border, 5); Grid.SetRowSpan(border, rowNo + 1); mainGrid.Children.Add(border);
                //left
                border = new Border { BorderThickness = new Thickness(1, 0, 0, 0), BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31), HorizontalAlignment = System.Windows.HorizontalAlignment.Left, VerticalAlignment = System.Windows.VerticalAlignment.Stretch }; Grid.SetRow(border, 2); Grid.SetColumn(border, 0); Grid.SetRowSpan(border, rowNo + 1); mainGrid.Children.Add(border);
                //bottom
                border = new Border { BorderThickness = new Thickness(0, 0, 0, 1), CornerRadius = new CornerRadius(BorderCornerRadius), BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31), HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch, VerticalAlignment = System.Windows.VerticalAlignment.Bottom }; Grid.SetRow(border, rowNo); Grid.SetColumn(border, 0); Grid.SetColumnSpan(border, columnCount); mainGrid.Children.Add(border);
            }
            #endregion  //  lines

            var frame = new Border();
            // frame gets a one-unit outline with BorderCornerRadius corners only when ShowBorder
            // is set; otherwise it only wraps mainGrid.
            if (ShowBorder) { frame.BorderThickness = new Thickness(1, 1, 1, 1); frame.BorderBrush = new System.Windows.Media.SolidColorBrush(AppSettings.WebTheme.ThemeColor31); frame.CornerRadius = new CornerRadius(BorderCornerRadius); }
            int extraColumn = 1;
            // AddDividers and AddMarkers receive mainGrid by ref after every cell and line is in
            // place, and before mainGrid is wrapped in the frame.
            AddDividers(ref mainGrid, 2, extraColumn + 1, rowNo);
            AddMarkers(ref mainGrid, 1, new int[] { 0, 2, 4 }, rowNo);

            // The visual tree is assembled inside out: mainGrid into frame, frame into viewbox,
            // viewbox into pageGrid, and pageGrid onto fixedPage.
            frame.Child = mainGrid;
            viewbox.Child = frame;
            pageGrid.Children.Add(viewbox);

            this.fixedPage.Children.Add(pageGrid);

            // Clears the global ActiveSet as the last step, after the page has been added to
            // fixedPage.
            LeoCalc.GlobalFunction.ActiveSet = null;
        }
    }    
}
