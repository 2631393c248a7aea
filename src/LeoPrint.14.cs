namespace SolvoTix {
    using LeoCalc;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    
    
    public sealed partial class LeoPrint {
        
        /// <summary>
        /// Concatenates RekhaTotal, a dash and the ten Rekhaye values with no separators between
        /// them, placing planet names after Rekhaye[0], Rekhaye[2], Rekhaye[3] and Rekhaye[4]. The
        /// four AppendRekhaPlanets calls cover RekhaPlanet entries 0–11 in blocks of three, so
        /// Rekhaye needs at least 10 entries and RekhaPlanet at least 12.
        /// </summary>
        private string BuildRekhaSummary(_VivahArray e) {
            StringBuilder summary = new StringBuilder();
            summary.Append(e.RekhaTotal.ToString());
            summary.Append("-" + e.Rekhaye[0].ToString());
            AppendRekhaPlanets(summary, e, 0);
            summary.Append(e.Rekhaye[1].ToString());
            summary.Append(e.Rekhaye[2].ToString());
            AppendRekhaPlanets(summary, e, 3);
            summary.Append(e.Rekhaye[3].ToString());
            AppendRekhaPlanets(summary, e, 6);
            summary.Append(e.Rekhaye[4].ToString());
            AppendRekhaPlanets(summary, e, 9);
            for (int i = 5; i <= 9; i++) {
                summary.Append(e.Rekhaye[i].ToString());
            }
            return summary.ToString();
        }
        
        /// <summary>
        /// Checks the three RekhaPlanet entries from first to first + 2 and appends planetNames at
        /// each entry's value. Entries of zero or below are skipped, so a block with no positive
        /// entries adds nothing.
        /// </summary>
        private void AppendRekhaPlanets(StringBuilder summary, _VivahArray vivah, int first) {
            for (int i = first; i < first + 3; i++) {
                if (vivah.RekhaPlanet[i] > 0) {
                    summary.Append(planetNames[vivah.RekhaPlanet[i]]);
                }
            }
        }
        
        /// <summary>
        /// Maps 0 to "G" and 2 to "B". Every other value, including 1, falls to "R".
        /// </summary>
        private string ToQualityLetter(byte e) {
            switch (e) {
                case 0:
                    return "G";
                case 2:
                    return "B";
                default:
                    return "R";
            }
        }
        
        /// <summary>
        /// Each call fetches the resource again, expands it into an array through
        /// AppSettings.ExpandResourceTemplate (Resources passed by ref) and returns one element. An
        /// index past the expanded array's end throws.
        /// </summary>
        private string ResourceItem(string key, int index) {
            return AppSettings.ExpandResourceTemplate(Resources.GetString(key), ref Resources)[index];
        }
        
        /// <summary>
        /// Always ends with the same four headers, because AppendColumnHeaders puts the last four
        /// on a second line. The rest are 10 fixed headers, plus one when withRekha and two when
        /// fullReport, so the array holds 14 to 17 entries.
        /// </summary>
        private void SetColumnHeaders(bool fullReport, bool withRekha) {
            List<string> headers = new List<string>();
            headers.Add(ResourceItem("Date", 0));
            headers.Add(ResourceItem("Day1", 0));
            headers.Add(ResourceItem("PrnMuTimesTopHead", 8));
            headers.Add(ResourceItem("Tithi", 0));
            headers.Add(ResourceItem("TevaCommonStr", 7));
            headers.Add(ResourceItem("tPlanetDegree", 5));
            headers.Add(ResourceItem("TevaCommonStr", 0));
            headers.Add(ResourceItem("TevaCommonStr", 10));
            headers.Add(ResourceItem("AstroPlanetNm3", 1));
            headers.Add(ResourceItem("AstroPlanetNm3", 2));
            if (withRekha) {
                headers.Add(ResourceItem("MuOptionStr1", 30));
            }
            if (fullReport) {
                headers.Add(ResourceItem("MuhurtaLegend", 1));
                headers.Add(ResourceItem("tPanchNumerologyTableSubSub3to6", 8));
            }
            headers.Add(ResourceItem("PrnMuTimesTopHead", 9));
            headers.Add(ResourceItem("PrnMuTimesTopHead", 10));
            headers.Add(ResourceItem("tPlanetDegree", 3));
            headers.Add(ResourceItem("tHouseSignificators", 0));
            columnHeaders = headers.ToArray();
        }
        
        /// <summary>
        /// Writes every header except the last four on the first line. An extra tab goes before
        /// indices 1, 2, 3 and 5 through 9, which gives those columns a double tab stop like the
        /// data rows. For example, a full report with rekha has 17 headers, so 13 go on the first
        /// line.
        /// </summary>
        private void AppendColumnHeaders(StringBuilder e) {
            int count = columnHeaders.Length;
            for (byte i = 0; i < count - 4; i++) {
                if (i == 1 || i == 2 || i == 3 || (i > 4 && i < 10)) {
                    e.Append("\t");
                }
                e.Append(columnHeaders[i] + "\t");
            }
            e.Append("\r\n");
            // The last four headers form a second line at fixed tab offsets. This does not depend
            // on how many headers came before them.
            e.Append("\t\t\t\t" + columnHeaders[count - 4] + "\t" + columnHeaders[count - 3]);
            e.Append("\t\t\t\t\t\t\t\t\t\t" + columnHeaders[count - 2] + "\t\t" + columnHeaders[count - 1]);
            e.Append("\r\n");
        }
        
        /// <summary>
        /// Looks up the subcategory table for LayoutMode and CategoryIndex, filters it to SubIndex
        /// and writes the first match's title followed by a blank line. If no row matches, rows[0]
        /// throws.
        /// </summary>
        private string AppendSubCategoryTitle(StringBuilder e) {
            DataTable subCategories = new DataTable();
            GlobalFunction.GetSubCategoryFromMuhurtha(LayoutMode, ref subCategories, CategoryIndex);
            DataRow[] rows = subCategories.Select("SubIndex=" + SubIndex);
            string title = rows[0]["SubCategory"].ToString();
            e.Append(title + "\r\n\r\n");
            return title;
        }
        
        /// <summary>
        /// Converts the entry's ToTime into a TmType and formats it, replacing any colons with
        /// TimeSeparator.
        /// </summary>
        private string FormatSlotTime(int index) {
            TmType time = default(TmType);
            time.NumToTmType(MuhurtaEngine.Alf[index].ToTime);
            return time.TimeToStr().Replace(":", TimeSeparator);
        }
        
        /// <summary>
        /// A Tithi above 15 uses the second paksha name with the reduced number, except 30, which
        /// uses tithiNames[15]. A Tithi of exactly 15 uses tithiNames[14]. Anything lower uses the
        /// first paksha name with the reduced number.
        /// </summary>
        private string FormatTithi(int index, string[] pakshaNames, string[] tithiNames) {
            var muhurta = MuhurtaEngine.Alf[index].MuArr;
            int number = (byte)DegreeFormatter.Modulo(muhurta.Tithi, 15d);
            if (muhurta.Tithi > 15) {
                if (muhurta.Tithi == 30) {
                    return tithiNames[15];
                }
                return pakshaNames[1] + " " + number.ToString();
            }
            if (muhurta.Tithi == 15) {
                return tithiNames[14];
            }
            return pakshaNames[0] + " " + number.ToString();
        }
        
        /// <summary>
        /// Resets the slot index and loads the day's TimeTable, RowKinds and RowOffsets, then
        /// refreshes RecordResult in mode 2. SelectSlot reads CurrentDayIndex, so this must run
        /// first for each day.
        /// </summary>
        private void LoadTimesForDay(int day) {
            CurrentSlotIndex = 0;
            CurrentDayIndex = day;
            TimeTable = MuhurtaEngine.CallFillTime(CurrentDayIndex, out RowKinds, out RowOffsets);
            RecordResult = MuhurtaEngine.SetRecForMuArr((byte)2, CurrentDayIndex, 0);
        }
        
        /// <summary>
        /// Sets MuhurtaIndex and KundliFlags for the chosen slot and refreshes RecordResult in mode
        /// 7. Both writers read MuhurtaEngine.Alf[MuhurtaIndex] only after this call.
        /// </summary>
        private void SelectSlot(int slot) {
            CurrentSlotIndex = slot;
            MuhurtaEngine.ShowTimesKundli(CurrentDayIndex, CurrentSlotIndex, out KundliFlags, out MuhurtaIndex);
            RecordResult = MuhurtaEngine.SetRecForMuArr((byte)7, CurrentDayIndex, CurrentSlotIndex);
        }
        
        /// <summary>
        /// Walks every date from CallFillDates in mode 0 and every time slot of each day. Each slot
        /// gets one tab-separated row with times, tithi, signs, nakshatra, yoga, karan, house,
        /// optional rekha total, rejection codes and a quality string. The rekha column appears
        /// only for CategoryIndex 1 with SubIndex 4.
        /// </summary>
        private void WriteFullReport(ref StringBuilder e) {
            GlobalFunction.ActiveSet = null;
            GlobalFunction.ActiveSet = inputSet;
            DateMode = 0;
            DateTable = MuhurtaEngine.CallFillDates(DateMode);
            AppendSubCategoryTitle(e);
            string[] pakshaNames = AppSettings.ExpandResourceTemplate(Resources.GetString("TablesPakshaNm"), ref Resources);
            string[] tithiNames = AppSettings.ExpandResourceTemplate(Resources.GetString("PanchKaranTithiNm3"), ref Resources);
            bool withRekha = CategoryIndex == 1 && SubIndex == 4;
            SetColumnHeaders(true, withRekha);
            AppendColumnHeaders(e);
            DtType date = default(DtType);
            int month = 0;
            int year = 0;
            for (byte day = 0; day < DateTable.Rows.Count; day++) {
                date.StrToDtType(DateTable.Rows[day][0].ToString());
                // Month and year start at 0, so a month heading is written before the first date
                // and again whenever the month or year changes.
                if (date.Month != month || date.Year != year) {
                    month = date.Month;
                    year = date.Year;
                    e.Append(MonthNames2[month - 1] + Separator + year + "\r\n");
                }
                LoadTimesForDay(day);
                int written = 0;
                for (int slot = 0; slot < TimeTable.Rows.Count; slot++) {
                    string rejections = "";
                    string quality = "";
                    SelectSlot(slot);
                    written++;
                    // Only the day's first row carries the date, weekday and a day-level quality
                    // letter taken from the DateTable's last column. Later rows get four tabs in
                    // their place, so their quality string has one letter instead of two.
                    if (written == 1) {
                        e.Append(DateTable.Rows[day][0].ToString().Replace("/", DateSeparator) + "\t");
                        e.Append(WeekdayNames[Convert.ToInt32(DateTable.Rows[day][1])] + "\t\t");
                        quality += ToQualityLetter(Convert.ToByte(DateTable.Rows[day][DateTable.Columns.Count - 1]));
                    }
                    else {
                        e.Append("\t\t\t\t");
                    }
                    quality += ToQualityLetter(RowKinds[slot]);
                    // Rejection codes build up as each column is written: FlagRej 3 gives 1, 1
                    // gives 4, 51 gives 5, 0 gives 6, 2 gives 7, 4 gives 8 and 11 gives 9. Code 10
                    // comes from the entry's own FlagRej[52], not MuArr's.
                    var current = MuhurtaEngine.Alf[MuhurtaIndex];
                    if (current.MuArr.FlagRej[3] == 1) {
                        rejections += "1,";
                    }
                    // The start time is the previous entry's ToTime and the end time is the
                    // current one's, so MuhurtaIndex must be at least 1.
                    e.Append(FormatSlotTime(MuhurtaIndex - 1) + "\t");
                    e.Append(FormatSlotTime(MuhurtaIndex) + "\t");
                    e.Append(FormatTithi(MuhurtaIndex, pakshaNames, tithiNames) + "\t");
                    if (current.MuArr.FlagRej[1] == 1) {
                        rejections += "4,";
                    }
                    e.Append(SignNames[(int)current.MuArr.Rasi[2]] + "\t\t");
                    if (current.MuArr.FlagRej[51] == 1) {
                        rejections += "5,";
                    }
                    e.Append(NakshatraNames[(int)current.MuArr.Nakshatra[2]] + "\t\t");
                    if (current.MuArr.FlagRej[0] == 1) {
                        rejections += "6,";
                    }
                    e.Append(YogaNames[(int)current.MuArr.Yoga] + "\t\t");
                    if (current.MuArr.FlagRej[2] == 1) {
                        rejections += "7,";
                    }
                    e.Append(KaranNames[(int)current.MuArr.Karan] + "\t\t");
                    if (current.MuArr.FlagRej[4] == 1) {
                        rejections += "8,";
                    }
                    e.Append(SignNames[(int)current.MuArr.Rasi[1]] + "\t\t");
                    if (current.MuArr.FlagRej[11] == 1) {
                        rejections += "9,";
                    }
                    // Counts signs from Lagna to Rasi[2], wrapping by 12. For example, Rasi[2] = 3
                    // and Lagna = 10 give (3 − 10 + 12) % 12 = 5, which is printed as house 6.
                    int house = (current.MuArr.Rasi[2] - current.Lagna + 12) % 12;
                    e.Append((house + 1).ToString() + "\t");
                    if (current.FlagRej[52] == 1) {
                        rejections += "10,";
                    }
                    if (withRekha) {
                        _VivahArray vivah = MuhurtaEngine.VivahArray[MuhurtaIndex];
                        e.Append(vivah.RekhaTotal.ToString() + "\t");
                    }
                    // Drops the trailing comma before commas become Separator. For example, "1,5,"
                    // becomes "1,5", and an empty string stays empty.
                    if (rejections.Length > 1) {
                        rejections = rejections.Substring(0, rejections.Length - 1);
                    }
                    e.Append(rejections.Replace(",", Separator) + "\t");
                    e.Append(quality + "\r\n");
                }
            }
        }
        
        /// <summary>
        /// Uses date mode 1 and the headers without the two full-report columns. It writes no
        /// rejection codes or quality letters and skips slots whose RowKinds value is 1. The date
        /// shows on the first slot that is kept. A day whose slots are all skipped writes no row,
        /// though its month heading may still appear.
        /// </summary>
        private void WriteCompactReport(ref StringBuilder e) {
            GlobalFunction.ActiveSet = null;
            GlobalFunction.ActiveSet = inputSet;
            DateMode = 1;
            DateTable = MuhurtaEngine.CallFillDates(DateMode);
            AppendSubCategoryTitle(e);
            string[] pakshaNames = AppSettings.ExpandResourceTemplate(Resources.GetString("TablesPakshaNm"), ref Resources);
            string[] tithiNames = AppSettings.ExpandResourceTemplate(Resources.GetString("PanchKaranTithiNm3"), ref Resources);
            bool withRekha = CategoryIndex == 1 && SubIndex == 4;
            SetColumnHeaders(false, withRekha);
            AppendColumnHeaders(e);
            DtType date = default(DtType);
            int month = 0;
            int year = 0;
            for (byte day = 0; day < DateTable.Rows.Count; day++) {
                date.StrToDtType(DateTable.Rows[day][0].ToString());
                if (date.Month != month || date.Year != year) {
                    month = date.Month;
                    year = date.Year;
                    e.Append(MonthNames2[month - 1] + Separator + year + "\r\n");
                }
                LoadTimesForDay(day);
                int written = 0;
                for (int slot = 0; slot < TimeTable.Rows.Count; slot++) {
                    if (RowKinds[slot] == 1) {
                        continue;
                    }
                    SelectSlot(slot);
                    written++;
                    if (written == 1) {
                        e.Append(DateTable.Rows[day][0].ToString().Replace("/", DateSeparator) + "\t");
                        e.Append(WeekdayNames[Convert.ToInt32(DateTable.Rows[day][1])] + "\t\t");
                    }
                    else {
                        e.Append("\t\t\t\t");
                    }
                    var current = MuhurtaEngine.Alf[MuhurtaIndex];
                    e.Append(FormatSlotTime(MuhurtaIndex - 1) + "\t");
                    e.Append(FormatSlotTime(MuhurtaIndex) + "\t");
                    e.Append(FormatTithi(MuhurtaIndex, pakshaNames, tithiNames) + "\t");
                    e.Append(SignNames[(int)current.MuArr.Rasi[2]] + "\t\t");
                    e.Append(NakshatraNames[(int)current.MuArr.Nakshatra[2]] + "\t\t");
                    e.Append(YogaNames[(int)current.MuArr.Yoga] + "\t\t");
                    e.Append(KaranNames[(int)current.MuArr.Karan] + "\t\t");
                    e.Append(SignNames[(int)current.MuArr.Rasi[1]] + "\t\t");
                    // The row ends after the house number, or after the rekha total when withRekha
                    // is set.
                    int house = (current.MuArr.Rasi[2] - current.Lagna + 12) % 12;
                    if (withRekha) {
                        e.Append((house + 1).ToString() + "\t");
                        _VivahArray vivah = MuhurtaEngine.VivahArray[MuhurtaIndex];
                        e.Append(vivah.RekhaTotal.ToString() + "\r\n");
                    }
                    else {
                        e.Append((house + 1).ToString() + "\r\n");
                    }
                }
            }
        }
    }
}
