/*
 * Builds tab-separated plain-text reports into a StringBuilder passed by reference. One report is
 * a month of daily planet positions with sunrise for the active birth set. The others are several
 * muhurta tables, which share one flow. Each muhurta method makes inputSet the global active set
 * and fills a date table through MuhurtaEngine. It then fills a time table for each date and walks
 * its rows by their RowKinds value, writing dates, weekdays, time ranges or per-slot details. All
 * methods overwrite shared fields such as columnHeaders, DateTable, TimeTable, CurrentDayIndex,
 * CurrentSlotIndex, RowKinds and RowOffsets, so their calls must not interleave. Labels come from
 * resource templates expanded into arrays and picked by index.
 */
namespace SolvoTix {
	#region Using Directives

	using System;
	using System.Data;
	using System.Collections;
	using System.Printing;
	using System.CodeDom.Compiler;
	using System.Resources;
	using System.Text;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;

	#endregion

	#region LeoPrint

	///<summary>
	///  Print - class
	///</summary>
	public sealed partial class LeoPrint : System.Windows.Controls.UserControl {
		#region Методы

		#region EphemerisPrint
		
		///<summary>Calculate Monthly chart to print</summary>
		private void AppendPanchangReport2(ref System.Text.StringBuilder bSb) {
			// The report starts on day 1 of the birth month, shifted by monthOffset months. For
			// example, DOB 17 March 2020 with monthOffset 2 gives 1 May 2020.
			var objpan = new LeoCalc.Panchang();
			LeoCalc.DtType StrDt = default;
			var dt = new DateTime(LeoCalc.GlobalFunction.ActiveSet.DOB.Year, LeoCalc.GlobalFunction.ActiveSet.DOB.Month, 1);
			// AddMonths carries across years, so December plus one month gives January of the next
			// year.
			dt = dt.AddMonths(monthOffset);
			StrDt.Day = dt.Day;
			StrDt.Month = dt.Month;
			StrDt.Year = dt.Year;
			Hashtable mufldt = default, muflnklist = default, mufldeg = default, muflrasi = default, muflnav = default, mufldmyr = default;
			var mf = new double[13];
			var mrs = new byte[13];
			var mnk = new byte[13];
			var mlr = new byte[13];
			double SunRise = 0.0;
			// CallNakSubLordReport fills the six hashtables and the sunrise value. The day loop
			// below reads the hashtables by integer key j, from 0 up to jm - 1.
			objpan.CallNakSubLordReport(StrDt, ref mufldt, ref muflnklist, ref mufldeg, ref muflrasi, ref muflnav, ref mufldmyr, ref SunRise);
			DegreeFormatter.LoadMonthDays(StrDt.Year);
			// MonthDays is filled by LoadMonthDays for the given year, so that call comes first. It
			// gives the month length, e.g. February in a leap year gives t=29 and jm=29-1+1=29.
			int t = DegreeFormatter.MonthDays[StrDt.Month];
			int jm = t - StrDt.Day + 1;
			var tm = new DegreeFormatter();
			string st = "";
			// The first heading joins the date label and the sunrise label with DateSeparator. The
			// second heading is repeated after every planet column in the header row.
			columnHeaders = new[] { AppSettings.ExpandResourceTemplate(Resources.GetString("Date"), ref Resources)[0] + DateSeparator + AppSettings.ExpandResourceTemplate(Resources.GetString("tPanchangSunRise"), ref Resources)[1], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnPanchRahuRpt"), ref Resources)[5] };
			// The title line picks the month label with Month - 1 because the month-name array is
			// zero-based. For example, May gives index 4.
			st = AppSettings.ExpandResourceTemplate(Resources.GetString("PanchangOptNm"), ref Resources)[2].Trim() + "- " + AppSettings.ExpandResourceTemplate(Resources.GetString("DBMonthNm"), ref Resources)[StrDt.Month - 1] + ",   " + StrDt.Year.ToString();
			bSb.Append(st + "\r\n");
			// SetStr collects latitude, longitude and zone. Each value is followed by a direction
			// label chosen through DirectionLbl.
			string SetStr = AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[7] + " : " + LeoCalc.GlobalFunction.ActiveSet.Latitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Latitude.Direction)];
			SetStr = SetStr + "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[8] + " : " + LeoCalc.GlobalFunction.ActiveSet.Longitude.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Longitude.Direction)];
			SetStr = SetStr + "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("lBirthDetails"), ref Resources)[9] + " : " + LeoCalc.GlobalFunction.ActiveSet.Zone.LatLongToStrShort() + " " + AppSettings.ExpandResourceTemplate(Resources.GetString("DirectionLabels"), ref Resources)[LeoCalc.GlobalFunction.DirectionLbl(LeoCalc.GlobalFunction.ActiveSet.Zone.Direction)];
			// FormatDegree writes the formatted sunrise into st, reusing the variable after the
			// title line has already been appended.
			tm.FormatDegree(SunRise, out st);
			st = AppSettings.ExpandResourceTemplate(Resources.GetString("EphemerisOptNm"), ref Resources)[14].Trim() + " : " + st + "  " + AppSettings.ExpandResourceTemplate(Resources.GetString("Time"), ref Resources)[0] + " " + LeoCalc.GlobalFunction.ActiveSet.TOB.TimeToStr() + "  " + SetStr;
			bSb.Append(st + "\r\n\r\n");
			// The header row has one date column, then a planet name and a repeated heading for
			// planets 1 to 9, which makes 19 columns in all.
			bSb.Append(columnHeaders[0] + "\t");
			byte i;
			for (i = 1; i <= 9; i++) {
				bSb.Append(planetNames2[i] + "\t");
				bSb.Append(columnHeaders[1] + "\t");
			}
			// There is one output row per day from StrDt.Day to the month's end. Since Day is
			// always 1 here, the row count equals the month length.
			for (int j = 0; j < jm; j++) {
				// The day cell zero-pads the day number to two digits, so 5 becomes "05". It then
				// adds DateSeparator and the weekday name indexed by that day's muflnklist value.
				st = Convert.ToInt32(mufldt[j]).ToString("D2") + DateSeparator + WeekdayNames[Convert.ToInt32(muflnklist[j])];
				bSb.Append("\r\n" + st + "\t");
				// Each hashtable value is cast to its array type and read at indices 1 through 9,
				// so every stored array needs at least ten elements.
				mf = (double[])mufldeg[j];
				mrs = (byte[])muflrasi[j];
				mnk = (byte[])muflnav[j];
				mlr = (byte[])mufldmyr[j];
				for (i = 1; i <= 9; i++) {
					tm.FormatDegreeMinutes(mf[i], out st);
					// The position cell puts the zero-padded sign number before the degree-minute
					// text, so sign 3 gives "03:" followed by the formatted degrees.
					st = Convert.ToInt32(mrs[i]).ToString("D2") + ":" + st;
					bSb.Append(st + "\t");
					// The second cell per planet shows two planet names looked up by the mnk and
					// mlr values, joined by DateSeparator.
					st = planetNames2[mnk[i]] + DateSeparator + planetNames2[mlr[i]];
					bSb.Append(st + "\t");
				}
			}
		}
		#endregion
		#region MuhurthaPrint

		#region TableFormat1

		///<summary>Print Normal view</summary>
		private void AppendMuhurtaTimes(ref System.Text.StringBuilder bSb) {
			// The global active set is replaced by inputSet before the engine runs, so every later
			// MuhurtaEngine call works on this set.
			LeoCalc.GlobalFunction.ActiveSet = null;
			LeoCalc.GlobalFunction.ActiveSet = inputSet;
			DateMode = 1;
			// Column 0 of the date table holds date text, which StrToDtType parses and which is
			// printed with "/" swapped for DateSeparator.
			DateTable = MuhurtaEngine.CallFillDates(DateMode);
			var drrow = new DataTable();
			LeoCalc.GlobalFunction.GetSubCategoryFromMuhurtha(LayoutMode, ref drrow, CategoryIndex);
			// The title is the SubCategory of the row matching SubIndex. If no row matches, drs[0]
			// throws IndexOutOfRangeException.
			var drs = drrow.Select("SubIndex=" + SubIndex);
			string ex = drs[0]["SubCategory"].ToString();

			bSb.Append(ex + "\r\n\r\n");
			columnHeaders = new[] { AppSettings.ExpandResourceTemplate(Resources.GetString("Date"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("Time"), ref Resources)[0] };
			byte j = 0;
			for (int i = 0; i < columnHeaders.Length; i++) {
				bSb.Append(columnHeaders[i] + "\t");
			}
			bSb.Append("\r\n");
			ex = "";
			bool flag = false;
			bool addflag = false;
			string tm = "";
			string tm1 = "";
			var Str = new LeoCalc.DtType();
			int m = 0;
			int y = 0;
			// A month line is written whenever the month or year differs from the previous date's.
			// Because m and y start at 0, the first date always gets one.
			for (byte day = 0; day < DateTable.Rows.Count; day++) {
				ex = DateTable.Rows[day][0].ToString();
				Str.StrToDtType(ex);
				if (Str.Month != m || Str.Year != y) {
					m = Str.Month;
					y = Str.Year;
					bSb.Append(MonthNames2[m - 1] + Separator + y + "\r\n");
				}
				// Before reading the rows, each date resets the slot index, fills its time table,
				// RowKinds and RowOffsets, and calls SetRecForMuArr for that day.
				CurrentSlotIndex = 0;
				CurrentDayIndex = day;
				TimeTable = MuhurtaEngine.CallFillTime(CurrentDayIndex, out RowKinds, out RowOffsets);
				RecordResult = MuhurtaEngine.SetRecForMuArr(2, CurrentDayIndex, 0);
				flag = false;
				addflag = false;
				j = 0;
				// Consecutive kind-0 rows merge into one range, using the first row's start
				// (column 0) and the last row's end (column 1). A kind-1 row closes and writes the
				// open range, while other kinds are skipped. For example, rows 0(06:00-07:00),
				// 0(07:00-08:00), 1, 0(10:00-11:00) give 06:00-08:00 and 10:00-11:00.
				for (int ijk = 0; ijk < TimeTable.Rows.Count; ijk++) {
					ex = TimeTable.Rows[ijk][0].ToString();
					if (RowKinds[ijk] == 0) {
						if (flag == false) {
							tm = ex;
							flag = true;
							ex = TimeTable.Rows[ijk][1].ToString();
							tm1 = ex;
							addflag = true;
						} else {
							ex = TimeTable.Rows[ijk][1].ToString();
							tm1 = ex;
							addflag = true;
						}
					} else if (RowKinds[ijk] == 1) {
						if (flag == true) {
							if (addflag == true) {
								{
									// Range ends are joined with Separator2, and every colon is
									// replaced by TimeSeparator.
									ex = tm + Separator2 + tm1;
									ex = ex.Replace(":", TimeSeparator);
									j++;
									// Only a date's first range carries the date cell. Later
									// ranges start with two tabs so that they line up under the
									// time column.
									if (j == 1) {
										bSb.Append(DateTable.Rows[day][0].ToString().Replace("/", DateSeparator) + "\t");
										bSb.Append(ex + "\r\n");
									} else {
										bSb.Append("\t\t" + ex + "\r\n");
									}
									flag = false;
									addflag = false;
								}
							}
						}
					}
					// This check runs after the kind branch, so a range still open at the final
					// row is written too. If the final row is kind 1, flag is already false and
					// nothing is written twice.
					if (ijk == TimeTable.Rows.Count - 1) {
						if (flag == true) {
							if (addflag == true) {
								{
									ex = tm + Separator2 + tm1;
									ex = ex.Replace(":", TimeSeparator);
									j++;
									if (j == 1) {
										bSb.Append(DateTable.Rows[day][0].ToString().Replace("/", DateSeparator) + "\t");
										bSb.Append(ex + "\r\n");
									} else {
										bSb.Append("\t\t" + ex + "\r\n");
									}
									flag = false;
									addflag = false;
								}
							}
						}
					}
				}
			}
		}
		#endregion
		#region TableFormat2

		///<summary>Print weekday view</summary>
		private void AppendMuhurtaDayTimes(ref System.Text.StringBuilder bSb) {
			// This follows the same date and row walk as the plain time view, but it writes only
			// the date and weekday.
			LeoCalc.GlobalFunction.ActiveSet = null;
			LeoCalc.GlobalFunction.ActiveSet = inputSet;
			DateMode = 1;
			DateTable = MuhurtaEngine.CallFillDates(DateMode);

			var drrow = new DataTable();
			LeoCalc.GlobalFunction.GetSubCategoryFromMuhurtha(LayoutMode, ref drrow, CategoryIndex);
			var drs = drrow.Select("SubIndex=" + SubIndex);
			string ex = drs[0]["SubCategory"].ToString();
			bSb.Append(ex + "\r\n\r\n");
			columnHeaders = new[] { AppSettings.ExpandResourceTemplate(Resources.GetString("Date"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("Day1"), ref Resources)[0] };
			byte j = 0;
			for (int i = 0; i < columnHeaders.Length; i++) {
				bSb.Append(columnHeaders[i] + "\t");
			}
			bSb.Append("\r\n");
			ex = "";
			bool flag = false;
			bool addflag = false;
			var Str = new LeoCalc.DtType();
			int m = 0;
			int y = 0;
			for (byte day = 0; day < DateTable.Rows.Count; day++) {
				ex = DateTable.Rows[day][0].ToString();
				Str.StrToDtType(ex);
				if (Str.Month != m || Str.Year != y) {
					m = Str.Month;
					y = Str.Year;
					bSb.Append(MonthNames2[m - 1] + Separator + y + "\r\n");
				}
				CurrentSlotIndex = 0;
				CurrentDayIndex = day;
				TimeTable = MuhurtaEngine.CallFillTime(CurrentDayIndex, out RowKinds, out RowOffsets);
				RecordResult = MuhurtaEngine.SetRecForMuArr(2, CurrentDayIndex, 0);
				flag = false;
				addflag = false;
				j = 0;
				// Ranges are detected as in the time view, but their times are not kept. Only the
				// first closed range writes a line, so a date with no kind-0 row produces no line.
				for (int ijk = 0; ijk < TimeTable.Rows.Count; ijk++) {
					ex = TimeTable.Rows[ijk][0].ToString();
					if (RowKinds[ijk] == 0) {
						if (flag == false) {
							flag = true;
							ex = TimeTable.Rows[ijk][1].ToString();
							addflag = true;
						} else {
							ex = TimeTable.Rows[ijk][1].ToString();
							addflag = true;
						}
					} else if (RowKinds[ijk] == 1) {
						if (flag == true) {
							if (addflag == true) {
								{
									j++;
									if (j == 1) {
										bSb.Append(DateTable.Rows[day][0].ToString().Replace("/", DateSeparator) + "\t");
										// The weekday name is looked up by the integer in column 1
										// of the date table.
										bSb.Append(WeekdayNames[Convert.ToInt32(DateTable.Rows[day][1])] + "\r\n");
									}
									flag = false;
									addflag = false;
								}
							}
						}
					}
					if (ijk == TimeTable.Rows.Count - 1) {
						if (flag == true) {
							if (addflag == true) {
								{
									j++;
									if (j == 1) {
										bSb.Append(DateTable.Rows[day][0].ToString().Replace("/", DateSeparator) + "\t");
										bSb.Append(WeekdayNames[Convert.ToInt32(DateTable.Rows[day][1])] + "\r\n");
									}
									flag = false;
									addflag = false;
								}
							}
						}
					}
				}
			}
		}
		#endregion
		#region TableFormat3

		///<summary>Print weekday and time view</summary>
		private void AppendMuhurtaDayAndTime(ref System.Text.StringBuilder bSb) {
			// This layout combines the other two: the first range of a date writes date, weekday
			// and time, and later ranges write two tabs and the time.
			LeoCalc.GlobalFunction.ActiveSet = null;
			LeoCalc.GlobalFunction.ActiveSet = inputSet;
			DateMode = 1;
			DateTable = MuhurtaEngine.CallFillDates(DateMode);
			var drrow = new DataTable();
			LeoCalc.GlobalFunction.GetSubCategoryFromMuhurtha(LayoutMode, ref drrow, CategoryIndex);
			var drs = drrow.Select("SubIndex=" + SubIndex);
			string ex = drs[0]["SubCategory"].ToString();
			bSb.Append(ex + "\r\n\r\n");
			columnHeaders = new[] { AppSettings.ExpandResourceTemplate(Resources.GetString("Date"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("Day1"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("Time"), ref Resources)[0] };
			byte j = 0;
			for (int i = 0; i < columnHeaders.Length; i++) {
				bSb.Append(columnHeaders[i] + "\t");
			}
			bSb.Append("\r\n");
			ex = "";
			bool flag = false;
			bool addflag = false;
			string tm = "";
			string tm1 = "";
			var Str = new LeoCalc.DtType();
			int m = 0;
			int y = 0;
			for (byte day = 0; day < DateTable.Rows.Count; day++) {
				ex = DateTable.Rows[day][0].ToString();
				Str.StrToDtType(ex);
				if (Str.Month != m || Str.Year != y) {
					m = Str.Month;
					y = Str.Year;
					bSb.Append(MonthNames2[m - 1] + Separator + y + "\r\n");
				}
				CurrentSlotIndex = 0;
				CurrentDayIndex = day;
				TimeTable = MuhurtaEngine.CallFillTime(CurrentDayIndex, out RowKinds, out RowOffsets);

				RecordResult = MuhurtaEngine.SetRecForMuArr(2, CurrentDayIndex, 0);
				flag = false;
				addflag = false;
				j = 0;
				// The merging is the same as in the plain time view: kind-0 rows extend a range,
				// and a kind-1 row or the final row closes it.
				for (int ijk = 0; ijk < TimeTable.Rows.Count; ijk++) {
					ex = TimeTable.Rows[ijk][0].ToString();
					if (RowKinds[ijk] == 0) {
						if (flag == false) {
							tm = ex;
							flag = true;
							ex = TimeTable.Rows[ijk][1].ToString();
							tm1 = ex;
							addflag = true;
						} else {
							ex = TimeTable.Rows[ijk][1].ToString();
							tm1 = ex;
							addflag = true;
						}
					} else if (RowKinds[ijk] == 1) {
						if (flag == true) {
							if (addflag == true) {
								{
									ex = tm + Separator2 + tm1;
									ex = ex.Replace(":", TimeSeparator);
									j++;
									if (j == 1) {
										bSb.Append(DateTable.Rows[day][0].ToString().Replace("/", DateSeparator) + "\t");
										bSb.Append(WeekdayNames[Convert.ToInt32(DateTable.Rows[day][1])] + "\t");
										bSb.Append(ex + "\r\n");
									} else {
										bSb.Append("\t\t" + ex + "\r\n");
									}
									flag = false;
									addflag = false;
								}
							}
						}
					}
					if (ijk == TimeTable.Rows.Count - 1) {
						if (flag == true) {
							if (addflag == true) {
								{
									ex = tm + Separator2 + tm1;
									ex = ex.Replace(":", TimeSeparator);
									j++;
									if (j == 1) {
										bSb.Append(DateTable.Rows[day][0].ToString().Replace("/", DateSeparator) + "\t");
										bSb.Append(WeekdayNames[Convert.ToInt32(DateTable.Rows[day][1])] + "\t");
										bSb.Append(ex + "\r\n");
									} else {
										bSb.Append("\t\t" + ex + "\r\n");
									}
									flag = false;
									addflag = false;
								}
							}
						}
					}
				}
			}
		}
		#endregion
		#region TableFormat4

		///<summary>Print Table4 Formats</summary>
		private void AppendVivahMuhurta(ref System.Text.StringBuilder bSb) {
			LeoCalc.GlobalFunction.ActiveSet = null;
			LeoCalc.GlobalFunction.ActiveSet = inputSet;
			DateMode = 1;
			DateTable = MuhurtaEngine.CallFillDates(DateMode);
			var drrow = new DataTable();
			LeoCalc.GlobalFunction.GetSubCategoryFromMuhurtha(LayoutMode, ref drrow, CategoryIndex);
			var drs = drrow.Select("SubIndex=" + SubIndex);
			string ex = drs[0]["SubCategory"].ToString();
			bSb.Append(ex + "\r\n\r\n");
			// Paksha labels are read at indices 0 and 1, and tithi labels at indices 14 and 15.
			string[] pakshalbl = AppSettings.ExpandResourceTemplate(Resources.GetString("TablesPakshaNm"), ref Resources);
			string[] tithilbl = AppSettings.ExpandResourceTemplate(Resources.GetString("PanchKaranTithiNm3"), ref Resources);
			// Category 1 with sub index 4 switches to the marriage layout. It has one more column,
			// and its sign column reads from SignNames and its mansion column from NakshatraNames.
			bool vivahView = CategoryIndex == 1 && SubIndex == 4;
			// The default layout has eight headings. The first six go on the first header line,
			// with extra tabs before headings 1 and 3, and headings 6 and 7 go on a second line
			// after three tabs.
			columnHeaders = new[] { AppSettings.ExpandResourceTemplate(Resources.GetString("Date"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("Day1"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuTimesTopHead"), ref Resources)[8], AppSettings.ExpandResourceTemplate(Resources.GetString("Tithi"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("TevaCommonStr"), ref Resources)[7], AppSettings.ExpandResourceTemplate(Resources.GetString("tPlanetDegree"), ref Resources)[5], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuTimesTopHead"), ref Resources)[9], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuTimesTopHead"), ref Resources)[10] };
			byte j = 0;
			if (vivahView) {
				columnHeaders = new[] { AppSettings.ExpandResourceTemplate(Resources.GetString("Date"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("Day1"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuTimesTopHead"), ref Resources)[8], AppSettings.ExpandResourceTemplate(Resources.GetString("Tithi"), ref Resources)[0], AppSettings.ExpandResourceTemplate(Resources.GetString("TevaCommonStr"), ref Resources)[7], AppSettings.ExpandResourceTemplate(Resources.GetString("tPlanetDegree"), ref Resources)[5], AppSettings.ExpandResourceTemplate(Resources.GetString("MuhuratLagnaTithiNm"), ref Resources)[7], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuTimesTopHead"), ref Resources)[9], AppSettings.ExpandResourceTemplate(Resources.GetString("PrnMuTimesTopHead"), ref Resources)[10] };
				// The marriage layout prints seven headings, with extra tabs before headings 1, 2,
				// 3 and 5. Headings 7 and 8 go on a second line after four tabs.
				for (int i = 0; i < columnHeaders.Length - 2; i++) {
					if (i == 1 || i == 2 || i == 3 || i == 5) {
						bSb.Append("\t");
					}
					bSb.Append(columnHeaders[i] + "\t");
				}
				bSb.Append("\r\n");
				bSb.Append("\t\t\t\t" + columnHeaders[7] + "\t" + columnHeaders[8] + "\r\n");
			} else {
				for (int i = 0; i < columnHeaders.Length - 2; i++) {
					if (i == 1 || i == 3) {
						bSb.Append("\t");
					}
					bSb.Append(columnHeaders[i] + "\t");
				}
				bSb.Append("\r\n");
				bSb.Append("\t\t\t" + columnHeaders[6] + "\t" + columnHeaders[7] + "\r\n");
			}
			ex = "";
			var Str = new LeoCalc.DtType();
			var TmStr = new LeoCalc.TmType();
			int m = 0;
			int y = 0;
			byte tithicat = 0;
			LeoCalc._VivahArray VivArr = new LeoCalc._VivahArray();
			for (byte day = 0; day < DateTable.Rows.Count; day++) {
				ex = DateTable.Rows[day][0].ToString();
				Str.StrToDtType(ex);
				if (Str.Month != m || Str.Year != y) {
					m = Str.Month;
					y = Str.Year;
					bSb.Append(MonthNames2[m - 1] + Separator + y + "\r\n");
				}
				CurrentSlotIndex = 0;
				CurrentDayIndex = day;
				TimeTable = MuhurtaEngine.CallFillTime(CurrentDayIndex, out RowKinds, out RowOffsets);
				RecordResult = MuhurtaEngine.SetRecForMuArr(2, CurrentDayIndex, 0);
				j = 0;
				for (int ijk = 0; ijk < TimeTable.Rows.Count; ijk++) {
					// Unlike the earlier views, every row that is not kind 1 is reported on its
					// own line. ShowTimesKundli supplies the MuhurtaIndex used for all the cells
					// that follow.
					if (RowKinds[ijk] != 1) {
						CurrentSlotIndex = ijk;
						MuhurtaEngine.ShowTimesKundli(CurrentDayIndex, CurrentSlotIndex, out KundliFlags, out MuhurtaIndex);
						RecordResult = MuhurtaEngine.SetRecForMuArr(7, CurrentDayIndex, CurrentSlotIndex);
						ex = TimeTable.Rows[ijk][0].ToString();
						j++;
						// The first slot of a date writes the date and weekday, with an extra tab
						// in the marriage layout. Later slots are indented to the same column
						// instead.
						if (j == 1) {
							bSb.Append(DateTable.Rows[day][0].ToString().Replace("/", DateSeparator) + "\t");
							if (vivahView) {
								bSb.Append(WeekdayNames[Convert.ToInt32(DateTable.Rows[day][1])] + "\t\t");
							} else {
								bSb.Append(WeekdayNames[Convert.ToInt32(DateTable.Rows[day][1])] + "\t");
							}
						} else {
							bSb.Append(vivahView ? "\t\t\t\t" : "\t\t\t");
						}
						// The start time comes from the previous Alf entry's ToTime and the end
						// time from the current entry's, so MuhurtaIndex has to be at least 1.
						TmStr.NumToTmType(MuhurtaEngine.Alf[MuhurtaIndex - 1].ToTime);
						ex = TmStr.TimeToStr();
						ex = ex.Replace(":", TimeSeparator);
						bSb.Append(ex + "\t");
						TmStr.NumToTmType(MuhurtaEngine.Alf[MuhurtaIndex].ToTime);
						ex = TmStr.TimeToStr();
						ex = ex.Replace(":", TimeSeparator);
						bSb.Append(ex + "\t");
						ex = "";
						// The tithi cell is chosen as follows. A value of 15 gives tithilbl[14],
						// and 30 gives tithilbl[15]. Values below 15 give pakshalbl[0] and values
						// above 15 give pakshalbl[1], each followed by tithicat, which is the
						// tithi passed through DegreeFormatter.Modulo with 15.
						tithicat = (byte)DegreeFormatter.Modulo(MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Tithi, 15d);
						if (MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Tithi > 15) {
							if (MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Tithi == 30) {
								ex = tithilbl[15];
							} else {
								ex = pakshalbl[1];
								ex = ex + " " + tithicat;
							}
						} else {
							if (MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Tithi == 15) {
								ex = tithilbl[14];
							} else {
								ex = pakshalbl[0];
								ex = ex + " " + tithicat;
							}
						}
						bSb.Append(ex + "\t");
						if (vivahView) {
							// Sign and nakshatra names come from element 2 of the Rasi and
							// Nakshatra arrays. The marriage layout adds an extra tab and ends the
							// line with the RekhaTotal from VivahArray at the same index.
							bSb.Append(SignNames[MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Rasi[2]] + "\t\t");
							bSb.Append(NakshatraNames[MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Nakshatra[2]] + "\t");
							VivArr = MuhurtaEngine.VivahArray[MuhurtaIndex];
							ex = VivArr.RekhaTotal.ToString();
							bSb.Append(ex + "\r\n");
						} else {
							bSb.Append(SignNames[MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Rasi[2]] + "\t");
							bSb.Append(NakshatraNames[MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Nakshatra[2]] + "\r\n");
						}
					}
				}
			}
		}
		#endregion
		#region TableFormat5

		///<summary>Print Table5 Format</summary>
		private void AppendAstroSexReport(ref System.Text.StringBuilder bSb) {
			// This report builds two lists in memory, kmf and kmf1, over all dates for each of the
			// 12 signs. It writes them under two separate headings only at the end.
			LeoCalc.GlobalFunction.ActiveSet = null;
			LeoCalc.GlobalFunction.ActiveSet = inputSet;
			DateMode = 1;
			DateTable = MuhurtaEngine.CallFillDates(DateMode);
			var drrow = new DataTable();
			LeoCalc.GlobalFunction.GetSubCategoryFromMuhurtha(LayoutMode, ref drrow, CategoryIndex);
			var drs = drrow.Select("SubIndex=" + SubIndex);
			string ex = drs[0]["SubCategory"].ToString();
			bSb.Append(ex + "\r\n\r\n");
			columnHeaders = new[] { AppSettings.ExpandResourceTemplate(Resources.GetString("TevaCommonStr"), ref Resources)[7], AppSettings.ExpandResourceTemplate(Resources.GetString("AstroSexNm"), ref Resources)[0] };
			byte j = 0;
			for (int i = 0; i < columnHeaders.Length; i++) {
				bSb.Append(columnHeaders[i] + "\t");
			}
			bSb.Append("\r\n");
			ex = "";
			var Str = new LeoCalc.DtType();
			int m = 0;
			int y = 0;
			int k = 0;
			string kmf = "";
			string kmf1 = "";
			// Entry j of rasigrp holds two 1-based sign numbers for sign j. nkstgrp holds four
			// three-number groups, chosen by j % 4. For example, j = 5 gives "9,1" and "6,10,2".
			string[] rasigrp = new[] { "4,8", "5,9", "6,10", "7,11", "8,12", "9,1", "10,2", "11,3", "12,4", "1,5", "2,6", "3,7" };
			string[] nkstgrp = new[] { "4,8,12", "5,9,1", "6,10,2", "7,11,3" };
			bool flag = false;
			bool flag1 = false;
			// For each sign, both lists get the sign name as a line and then a run of days. m and
			// y are reset per sign, so each sign restarts its month labels; here y tracks the
			// month for kmf1, not a year.
			for (j = 0; j <= 11; j++) {
				{
					m = 0;
					y = 0;
					kmf = kmf + SignNames[j] + "\r\n";
					kmf1 = kmf1 + SignNames[j] + "\r\n";
					for (byte day = 0; day < DateTable.Rows.Count; day++) {
						flag = false;
						flag1 = false;
						CurrentSlotIndex = 0;
						CurrentDayIndex = day;
						TimeTable = MuhurtaEngine.CallFillTime(CurrentDayIndex, out RowKinds, out RowOffsets);
						RecordResult = MuhurtaEngine.SetRecForMuArr(2, CurrentDayIndex, 0);
						for (k = 0; k < TimeTable.Rows.Count; k++) {
							if (RowKinds[k] != 1) {
								CurrentSlotIndex = k;
								MuhurtaEngine.ShowTimesKundli(CurrentDayIndex, CurrentSlotIndex, out KundliFlags, out MuhurtaIndex);
								RecordResult = MuhurtaEngine.SetRecForMuArr(7, CurrentDayIndex, CurrentSlotIndex);
								// Rasi values get 1 added to match the 1-based groups. Wrapping
								// both sides in commas makes "1" match only ",1," and not the 1
								// inside ",11,".
								if (!(("," + rasigrp[j] + ",").Contains("," + Convert.ToString(MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Rasi[2] + 1) + ",") && ("," + nkstgrp[Convert.ToInt32((j % 4))] + ",").Contains("," + Convert.ToString(MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Rasi[1] + 1) + ","))) {
									// A date joins kmf when any slot fails the combined test on
									// Rasi[2] and Rasi[1]. flag keeps each date from being added
									// more than once per sign.
									if (flag == false) {
										ex = DateTable.Rows[day][0].ToString();
										Str.StrToDtType(ex);
										// A month name followed by Separator2 is written before
										// the first day added from a new month. Each day is then
										// written as its number, Separator and a space.
										if (Str.Month != m) {
											m = Str.Month;
											kmf = kmf + MonthNames2[m - 1] + Separator2;
										}
										kmf = kmf + Str.Day + Separator + " ";
										flag = true;
									}
								}
								// kmf1 uses only the Rasi[2] test: a date is added once when any
								// slot's Rasi[2] value is outside rasigrp[j].
								if (!("," + rasigrp[j] + ",").Contains("," + Convert.ToString(MuhurtaEngine.Alf[MuhurtaIndex].MuArr.Rasi[2] + 1) + ",") && flag1 == false) {
									ex = DateTable.Rows[day][0].ToString();
									Str.StrToDtType(ex);
									if (Str.Month != y) {
										y = Str.Month;
										kmf1 = kmf1 + MonthNames2[y - 1] + Separator2;
									}
									kmf1 = kmf1 + Str.Day + Separator + " ";
									flag1 = true;
								}
							}
						}
					}
					kmf = kmf + "\r\n";
					kmf1 = kmf1 + "\r\n";
				}
			}
			// The first list follows the heading written earlier. The second list gets its own
			// header row, which uses AstroSexNm[1] in place of AstroSexNm[0].
			bSb.Append(kmf);
			columnHeaders = new[] { AppSettings.ExpandResourceTemplate(Resources.GetString("TevaCommonStr"), ref Resources)[7], AppSettings.ExpandResourceTemplate(Resources.GetString("AstroSexNm"), ref Resources)[1] };
			bSb.Append("\r\n");
			// The byte j is reused here as the header index after the sign loop has finished with
			// it.
			for (j = 0; j < columnHeaders.Length; j++) {
				bSb.Append(columnHeaders[j] + "\t");
			}
			bSb.Append("\r\n");
			bSb.Append(kmf1);
		}
		#endregion

		#endregion

		#endregion
	}

	#endregion
}
