/*
 * Holds the program's shared state in static fields, together with the start-up routines that fill
 * it. Options come from the options table, the licence feature string becomes an ordered chart
 * token list, and the order's horoscope string is split into per-person rows and then into
 * SetClass objects. Colour and font schemes are read into PrintTheme values. PrepareStartup fixes
 * the call order: folders, options (which also loads the ayanamsa table), tokens, the licence
 * check, colour theme, order horoscope, then font theme. Many methods read statics set by earlier
 * calls; for example, LoadFontScheme needs FontSchemeName and TableLangName already assigned.
 * Smaller helpers convert direction, language and text-style codes and apply fonts to WPF
 * elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using LeoCalc;

/// <summary>
/// Every member is static, so the class works as one process-wide store. The empty instance
/// constructor adds nothing to it.
/// </summary>
internal sealed class AppSettings
{
    #region Protection Data
    /// <summary>
    /// Four integers that IsKnownLicense compares against a fixed list of quadruples.
    /// BuildChartTokenSequence also reads element 0 to decide LegacyMode.
    /// </summary>
    protected internal static int[] LicenseCodeParts = new int[4];
    protected internal static long ProtectionTickA;
    protected internal static long ProtectionTickB;
    protected internal static int ProtectionStepA = 0;
    protected internal static int ProtectionStepB = 0;
    protected internal static int ProtectionFlag;
    protected internal static long ProtectionTickC;
    protected internal static long ProtectionTickD;
    protected internal static long ProtectionTickE;
    protected internal static long ProtectionTickF;
    protected internal static string ProtectionTextA;
    protected internal static string ProtectionTextB;
    protected internal static string ProtectionTextC;
    protected internal static string ProtectionTextD;
    protected internal static int ProtectionCodeC;
    /// <summary>
    /// Read character by character by BuildChartTokenSequence. Position i holding '1' enables
    /// feature i, except position 7, which is never counted.
    /// </summary>
    protected internal static string FeatureBitString;
    protected internal static string ProtectionTextE;
    protected internal static string ProtectionTextF;
    protected internal static string ProtectionTextG;
    protected internal static int ProtectionCodeH;
    protected internal static int ProtectionCodeI;
    protected internal static string ProtectionTextH;
    protected internal static string ProtectionTextI;
    protected internal static int ProtectionCodeL;
    protected internal static int ProtectionCodeM;
    protected internal static int ProtectionCodeN;
    protected internal static int ProtectionCodeO;
    protected internal static string ProtectionTextJ;
    protected internal static string ProtectionTextK;
    protected internal static string ProtectionTextL;
    protected internal static bool ProtectionEnabled;
    /// <summary>
    /// Turned on by BuildChartTokenSequence for one value of LicenseCodeParts[0]. While it is on,
    /// the token list keeps only the fixed tokens and the one tied to feature bit 14.
    /// </summary>
    protected internal static bool LegacyMode = false;
    protected internal static string ProtectionTextM;
    protected internal static string ProtectionTextN;
    protected internal static int SessionCounter = 0;
    protected internal static string ProtectionNoteA = string.Empty;
    protected internal static string ProtectionNoteB = string.Empty;
    protected internal static string ProtectionNoteC = string.Empty;
    protected internal static string ProtectionNoteD = string.Empty;
    protected internal static string ProtectionNoteE = string.Empty;
    protected internal static string ProtectionNoteF = string.Empty;
    protected internal static bool ProtectionCheckedA = false;
    protected internal static bool ProtectionCheckedB = false;
    protected internal static string ProtectionNoteG = "";
    protected internal static int ProtectionLevelA = 0;
    protected internal static int ProtectionLevelB = 0;
    #endregion Protection Data

    #region Application Data
    public static string[] ReportLabels;
    public static AccessingBinaryFile BinaryFileAccess = new AccessingBinaryFile();
    public static bool CalcReadyFlag = false;
    public static bool SaveRequiredFlag = false;
    public static bool ExitRequestedFlag = false;
    public static string ReportTitle;
    /// <summary>
    /// Captured once, when the type is first initialised, not when PrepareStartup runs.
    /// </summary>
    public static DateTime StartTime = DateTime.Now;
    public static byte DefaultSessionMode = 1;
    public static string ActiveSessionName = "";
    public static byte SessionState = 0;
    public static bool DebugModeFlag = false;
    public static int MaxRecentCharts = 20;
    public static byte PrimaryCalendarType;
    public static byte SecondaryCalendarType;
    public static byte TertiaryCalendarType;
    public static bool ShowGridFlag = false;
    public static LatLongType BirthLatitude;
    public static LatLongType BirthLongitude;
    public static LatLongType BirthZone;
    public static byte PrintMode;
    public static byte PaddhatiType;
    public static string CountryName;
    public static string CountryCode;
    public static string SavedNote;
    public static string TimeCorrectionString;
    public static DtType BirthDate;
    public static TmType BirthTime;
    public static string City;
    public static string StateCode;
    public static string State;
    public static string District;
    public static char AyanamsaName;
    public static char AyanamsaNameForPrinting;
    public static bool AshtakVargaFlag;
    public static bool UnpFlag;
    public static bool RahuFlag;
    public static byte ChartStyle;
    public static byte AyanamsaIndex;
    public static byte AyanamsaIndexForPrinting;
    public static byte MatchingStyle;
    public static byte VarshphalMethod;
    public static bool DisplayFlag;
    public static byte CombustionMode;
    public static byte CalanderMode;
    public static byte AshtottariMode;
    public static byte AstPlanetOrder = 1;
    public static byte AstRasiOrder = 1;
    public static byte AstHouseAsPer = 0;
    /// <summary>
    /// Slot 0 is padding so a month number from 1 to 12 indexes directly. February is fixed at 28,
    /// so leap years are not handled by this table.
    /// </summary>
    public static int[] DaysInMonth = new int[] { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    public static ThemeTexts ChartDataBuffer = default(ThemeTexts);
    public static List<ChartEntry> ChartEntries = new List<ChartEntry>();
    public static byte OutputVariant = 1;
    protected internal static int ClientOrderNumber = 112920;
    protected internal static string ProductName = "FreeKundliWeb";
    protected internal static string ProductEdition = "";
    protected internal static string PublisherName = "JalvaNo";
    /// <summary>
    /// Default token order. BuildChartTokenSequence replaces it with an array sized and filtered by
    /// the feature bits.
    /// </summary>
    public static byte[] ChartTokenSequence = new byte[] { 12, 1, 2, 3, 4, 6, 5, 7, 9, 8, 10, 11, 13, 15, 16, 14 };
    public static byte[] FirstSortIndexes;
    public static byte[] SecondSortIndexes;
    public static byte TableLanguageId;
    public static byte LanguageId;
    public static byte PackageId;
    public static string TableLangName;
    public static string DisplayColorScheme;
    public static string PrintColorScheme;
    public static string ActiveColorScheme;
    public static string AstrologerColorScheme;
    public static string FontSchemeName;
    public static string AstrologerFontScheme;
    public static string PrintFontScheme;
    public static PrintTheme DisplayTheme;
    public static PrintTheme PrintTheme;
    public static PrintTheme WebTheme;
    public static int CurrentSetIndex = 0;
    /// <summary>
    /// Parallel arrays filled by LoadAyanamsaTable, one entry per table row. AyanamsaDateParts
    /// holds three shorts per row, so row i starts at index 3*i.
    /// </summary>
    public static string[] AyanamsaNames;
    public static short[] AyanamsaDateParts;
    public static double[] AyanamsaValues;
    public static double[] AyanamsaRates;
    public static bool NeedsRecalcFlag = false;
    /// <summary>
    /// Keys are the 1-based row numbers of ClientDataRows, and values are the SetClass built for
    /// each row.
    /// </summary>
    public static Hashtable SetsByIndex;
    public static Hashtable SessionValues = new Hashtable();
    /// <summary>
    /// Keyed by set name, so two persons with the same name share one entry. PrepareStartup fills
    /// every entry with an empty string.
    /// </summary>
    public static Hashtable ChartCache;
    public static int StyleIndexA = 0;
    public static int StyleIndexB = 0;
    public static int StyleIndexC = 0;
    public static int StyleIndexD = 0;
    public static SetClass CurrentSet;
    public static byte[] SessionBytes;
    public static byte StyleIndexE = 0;
    public static string LabelTextA = "";
    public static string PrinterName = "";
    public static int PrintOption = 0;
    public static string PrintBorder = "";
    public static string DisplayBorder = "";
    public static string EndPageName = "";
    public static string ModelName = "";
    public static string PageName = "";
    public static string InstallDirectory;
    public static string UserDirectory;
    internal static string AppDataPath;
    internal static int MaxChartWidth = 120;
    public static byte LegacyLevelA = 0;
    public static byte LegacyLevelB = 0;
    public static int MarginTop = 0;
    public static int MarginBottom = 0;
    public static int MarginLeft = 0;
    public static int MarginRight = 0;
    public static Hashtable CityCache = new Hashtable();
    public static string LastErrorMessage = null;
    public static string DefaultIndexName = "Sensex";
    internal static string TextBufferA = "";
    internal static string TextBufferB = "";
    internal static string TextBufferC = "";
    internal static string TextBufferD = "";
    internal static string TextBufferE = "";
    internal static string TextBufferF = "";
    internal static string TextBufferG = "";
    internal static string TextBufferH = "";
    internal static string TextBufferI = "";
    internal static string TextBufferJ = "";
    internal static string TextBufferK = "";
    internal static string DefaultTimeText = "00:00:00";
    /// <summary>
    /// Keys run from 1 to Count, each mapping to one comma-separated person row.
    /// LoadOrderHoroscope, LoadSetByIndex and BuildSetEntries all walk the keys as 1..Count, so
    /// they must stay contiguous.
    /// </summary>
    public static Hashtable ClientDataRows = new Hashtable();
    public static ArrayList ChartHistory = new ArrayList();
    public static ArrayList ChartQueue = new ArrayList();
    /// <summary>
    /// Separator used both between template parts and between the items inside one resource string.
    /// </summary>
    public static string SectionSeparator = "*#*";
    public static string InstallTag = "";
    public static ArrayList PendingResults;
    internal static ColorList ColorPalette;
    internal static FontSpec DefaultFont;
    /// <summary>
    /// LoadFontScheme points DisplayFonts, ActiveFonts and PrintFonts at the same array instance.
    /// </summary>
    internal static FontSpec[] DisplayFonts;
    internal static FontSpec[] ActiveFonts;
    internal static FontSpec[] PrintFonts;
    internal static string LanguageName = "English";
    internal static string ColorSchemeName = "Standard";
    /// <summary>
    /// Separates entries inside font-scheme and colour-scheme strings. Inside each entry, '#'
    /// separates the values.
    /// </summary>
    internal static char ItemSeparator = '$';
    internal static string SelectedFontName = "";
    public static string[] ChartFieldNames = new string[] { "Ascendant", "AscendantLord", "Rasi", "RasiLord", "Nakshatra", "NakshatraLord", "MDPlanet", "ADPlanet", "MDPlanetForAD", "HouseForMDAD", "Charan", "Yoga", "Karan", "Gana", "Yoni", "Nadi", "Varan", "Vashya", "Varga", "Yunja", "Hansak", "PayaRasi", "PayaNak", "Tara", "SunSign", "SunSignLord", "Sex", "DateOfBirth", "YearOfBirth", "MonthOfBirth", "DayOfBirth", "TimeOfBirth", "TithiOfBirth", "PakshaOfBirth", "RadicalNo", "LuckyNo", "NameTotal" };
    public static string[] PlanetFieldNames = new string[] { "PlanetNo", "HouseNo", "TransitHouse", "TransitPlanetStrength", "PlanetInHouse", "HouseContainsPlanet", "RasiInHouse", "PlanetInRasi", "LordOfHouseInHouse", "LKVarshHouse", "LKVarshGoodBad", "Number" };
    public static string[] PersonalFieldNames = new string[] { "Rem01", "Tel01", "Ema01", "Not01", "Par01", "Eve01", "Rel01", "GFl01", "Fl01", "Motherl01", "castel01", "Gotra01" };
    public static string[] MarriageFieldNames = new string[] { "Mar01", "Acc01", "Chi01" };
    public static StyleCache DefaultStyleCache = default(StyleCache);
    public static DisplayHelper Helper = new DisplayHelper();
    #endregion Application Data

    /// <summary>
    /// When the buffer is too small, or null with size 0, the API returns the length needed
    /// including the terminating null. GetWindowsDirectoryPath relies on that.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "GetWindowsDirectory", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern uint GetWindowsDirectory(StringBuilder buffer, uint size);

    public AppSettings()
    {
    }

    /// <summary>
    /// The start-up sequence: folders, options, the licence check before anything else is built,
    /// the display theme, then the order's chart sets with the first one selected.
    /// </summary>
    public static void PrepareStartup()
    {
        // The trailing separator is trimmed so later concatenations do not produce a doubled
        // separator. The user and app-data folders are simply set to the install folder.
        InstallDirectory = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        UserDirectory = InstallDirectory;
        AppDataPath = InstallDirectory;
        // Must come first. It sets DisplayColorScheme, which the colour theme below needs, and it
        // also loads the ayanamsa table and resets PendingResults.
        LoadOptionsFromDatabase();
        // Builds the tokens from FeatureBitString and LicenseCodeParts. When the licence is
        // unknown it also shows an error and asks the application to shut down.
        BuildChartTokenSequence();
        // Shutdown does not stop this method, so this second check is what keeps the themes and
        // chart sets from being built for an unknown licence.
        if (!IsKnownLicense())
            return;
        // Colours go into the theme before the font pass. BuildThemeFonts later writes only font
        // fields into DisplayTheme, so the colours set here remain.
        DisplayTheme = BuildColorTheme(DisplayColorScheme);
        // Runs before the font theme because it sets GlobalFunction.TableLangName from the order,
        // and LoadThemeFromDatabase picks its font scheme by that language.
        LoadOrderHoroscope();
        LoadThemeFromDatabase();
        // The matching pages read the persons of the order as the male and female sets. The order
        // holds no family details of its persons, so their personal records are empty; the
        // selected person's record is the one the pages print.
        ChartCache = new Hashtable();
        // A set with Sex 1 becomes the female set and any other value the male set. If two sets
        // share a sex, the one enumerated last wins, and Hashtable enumeration order is not
        // defined.
        foreach (SetClass set in SetsByIndex.Values)
        {
            if (set.Sex == 1)
                GlobalFunction.FemaleSet = set;
            else
                GlobalFunction.MaleSet = set;
            ChartCache[set.Name] = "";
        }
        // Key 1 always exists here, because LoadOrderHoroscope adds rows 1 and 2 on both of its
        // branches.
        SelectSetByIndex(1);
        // With the cache just reset, this hands LoadDetails an empty string for the selected
        // person.
        DefaultStyleCache.LoadDetails(ChartCache[CurrentSet.Name].ToString());
    }

    public static void PrepareShutdown()
    {
    }

    #region System Information
    /// <summary>
    /// Calls the API twice: first with no buffer to learn the needed length, then with a buffer of
    /// that capacity. StringBuilder.ToString returns only the characters written.
    /// </summary>
    public static string GetWindowsDirectoryPath()
    {
        uint length = GetWindowsDirectory(null, 0u);
        StringBuilder buffer = new StringBuilder((int)length);
        GetWindowsDirectory(buffer, length);
        return buffer.ToString();
    }

    public static string GetSystemDirectoryPath()
    {
        return Environment.SystemDirectory;
    }

    /// <summary>
    /// Turns the volume serial into digits. Digit characters (codes 48 to 57) are kept, and any
    /// other character is replaced by its character code modulo 9. For example, "1A2F" gives "1",
    /// then 65 % 9 = 2, then "2", then 70 % 9 = 7, so the result is 1227.
    /// </summary>
    public static long GetVolumeSerialAsNumber(string drive)
    {
        string serial = GetVolumeSerialNumber(drive);
        string digits = "";
        for (int i = 0; i < serial.Length; i++)
        {
            int code = Convert.ToInt32(serial[i]);
            if (code > 47 && code < 58)
                digits += serial.Substring(i, 1);
            else
                digits += Convert.ToString(code % 9);
        }
        return Convert.ToInt64(digits);
    }

    /// <summary>
    /// Looks up the WMI Win32_LogicalDisk object whose DeviceID is the letter plus a colon. The
    /// caller passes only the letter, such as "C".
    /// </summary>
    public static string GetVolumeSerialNumber(string drive)
    {
        ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + drive + ":\"");
        // Get fetches the object's properties from WMI before the serial is read.
        disk.Get();
        return disk["VolumeSerialNumber"].ToString();
    }
    #endregion System Information

    #region Licence Features
    /// <summary>
    /// Builds ChartTokenSequence from the 16 feature bits. Tokens 12, 10 and 11 are always present.
    /// Otherwise bits map to tokens as follows: 15 to 1, 14 to 2, 12 to 3, 11 to 4, 10 to 6, 9 to
    /// 5, 8 to 7, 13 to 9, 6 to 8 and 5 to 13. For example, "0000000000000011" sets only bits 14
    /// and 15, so count is 2 + 3 = 5 and the result outside legacy mode is [12, 1, 2, 10, 11].
    /// </summary>
    public static void BuildChartTokenSequence()
    {
        int[] enabled = new int[16];
        short count = 0;
        // This one value of the first licence part switches on legacy mode and sets both legacy
        // levels to 3.
        if (LicenseCodeParts[0] == 109)
        {
            LegacyMode = true;
            LegacyLevelA = 3;
            LegacyLevelB = 3;
        }
        // If FeatureBitString is too short or null, the exception resets count to 0. Flags already
        // set in enabled stay set.
        try
        {
            for (int i = 0; i < 16; i++)
            {
                if (FeatureBitString[i] == '1')
                {
                    if (i != 7)
                    {
                        enabled[i] = 1;
                        count++;
                    }
                }
                else
                {
                    enabled[i] = 0;
                }
            }
        }
        catch (Exception)
        {
            count = 0;
        }
        // Reserves room for the three tokens that are always written: 12, 10 and 11.
        count++;
        count++;
        count++;
        // Feature 5 is forced on when its bit is '0' but at least nine slots are already counted,
        // adding token 13 at the end outside legacy mode.
        if (FeatureBitString[5] == '0' && count >= 9)
        {
            enabled[5] = 1;
            count++;
        }
        // Likewise, a '0' at bit 4 with at least seven slots counted sets enabled[4] and adds one
        // slot.
        if (FeatureBitString[4] == '0' && count >= 7)
        {
            enabled[4] = 1;
            count++;
        }
        // The array is sized from count. position then advances once for each token written, in
        // the fixed order below.
        ChartTokenSequence = new byte[count];
        int position = 0;
        ChartTokenSequence[position++] = 12;
        // In legacy mode only tokens 12, 2 (from bit 14), 10 and 11 are written. Bits 15, 12 to 8,
        // 13, 6 and 5 are skipped.
        if (!LegacyMode && enabled[15] == 1) ChartTokenSequence[position++] = 1;
        if (enabled[14] == 1) ChartTokenSequence[position++] = 2;
        if (!LegacyMode)
        {
            if (enabled[12] == 1) ChartTokenSequence[position++] = 3;
            if (enabled[11] == 1) ChartTokenSequence[position++] = 4;
            if (enabled[10] == 1) ChartTokenSequence[position++] = 6;
            if (enabled[9] == 1) ChartTokenSequence[position++] = 5;
            if (enabled[8] == 1) ChartTokenSequence[position++] = 7;
            if (enabled[13] == 1) ChartTokenSequence[position++] = 9;
            if (enabled[6] == 1) ChartTokenSequence[position++] = 8;
        }
        ChartTokenSequence[position++] = 10;
        ChartTokenSequence[position++] = 11;
        if (!LegacyMode && enabled[5] == 1) ChartTokenSequence[position++] = 13;
        // Runs the licence check as part of token building. Application.Shutdown only requests the
        // exit, so control still returns to the caller.
        if (!IsKnownLicense())
        {
            MessageBox.Show("Error: MNS-01");
            Application.Current.Shutdown();
        }
    }

    /// <summary>
    /// Returns true only when all four parts exactly match one of the eight listed quadruples. Any
    /// other combination returns false.
    /// </summary>
    internal static bool IsKnownLicense()
    {
        if (LicenseCodeParts[0] == 110 && LicenseCodeParts[1] == 112 && LicenseCodeParts[2] == 105 && LicenseCodeParts[3] == 1001) return true;
        if (LicenseCodeParts[0] == 101 && LicenseCodeParts[1] == 111 && LicenseCodeParts[2] == 105 && LicenseCodeParts[3] == 1030) return true;
        if (LicenseCodeParts[0] == 110 && LicenseCodeParts[1] == 114 && LicenseCodeParts[2] == 105 && LicenseCodeParts[3] == 1037) return true;
        if (LicenseCodeParts[0] == 101 && LicenseCodeParts[1] == 101 && LicenseCodeParts[2] == 102 && LicenseCodeParts[3] == 113) return true;
        if (LicenseCodeParts[0] == 101 && LicenseCodeParts[1] == 101 && LicenseCodeParts[2] == 102 && LicenseCodeParts[3] == 9911) return true;
        if (LicenseCodeParts[0] == 110 && LicenseCodeParts[1] == 115 && LicenseCodeParts[2] == 105 && LicenseCodeParts[3] == 1000) return true;
        if (LicenseCodeParts[0] == 110 && LicenseCodeParts[1] == 115 && LicenseCodeParts[2] == 105 && LicenseCodeParts[3] == 1089) return true;
        if (LicenseCodeParts[0] == 110 && LicenseCodeParts[1] == 115 && LicenseCodeParts[2] == 105 && LicenseCodeParts[3] == 1090) return true;
        return false;
    }
    #endregion Licence Features

    /// <summary>
    /// Fills both 12-entry tables from fixed comma lists. Convert.ToByte accepts the leading
    /// spaces. The first table is 0 to 11 in order. The second is a fixed reordering.
    /// </summary>
    public static void LoadSortIndexTables()
    {
        FirstSortIndexes = new byte[12];
        SecondSortIndexes = new byte[12];
        // Each list has exactly 12 items, which matches the array size. A longer list would index
        // past the end.
        string[] parts = "0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11".Split(',');
        for (int i = 0; i < parts.Length; i++)
        {
            FirstSortIndexes[i] = Convert.ToByte(parts[i]);
        }
        parts = "0, 2, 1, 3, 9, 8, 4, 7, 5, 10, 11, 12".Split(',');
        for (int i = 0; i < parts.Length; i++)
        {
            SecondSortIndexes[i] = Convert.ToByte(parts[i]);
        }
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
    /// O'Neil becomes O''Neil. A null stays null, and string concatenation then renders it as
    /// nothing.
    /// </summary>
    private static string QuoteSql(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Chooses the font scheme marked as selected for the table language, loads its fonts, and
    /// copies them into DisplayTheme. If no scheme is marked, the scheme name becomes an empty
    /// string.
    /// </summary>
    internal static PrintTheme LoadThemeFromDatabase()
    {
        TableLangName = GlobalFunction.TableLangName;
        FontSchemeName = QueryFirstString("Select schname from fontmaster where schlang='" + QuoteSql(GlobalFunction.TableLangName) + "' and schselect=1");
        LoadFontScheme();
        return BuildThemeFonts();
    }

    /// <summary>
    /// Same path as LoadThemeFromDatabase, but the scheme name is fixed instead of read from the
    /// selected row.
    /// </summary>
    internal static PrintTheme LoadWebThemeStyle()
    {
        TableLangName = GlobalFunction.TableLangName;
        FontSchemeName = "Web-Style";
        LoadFontScheme();
        return BuildThemeFonts();
    }

    /// <summary>
    /// The manager for the UI language is replaced whenever the table language differs, so the
    /// table language wins. Because CreateResourceManager only tells Hindi apart, a UI language of
    /// "English" with table language "Hindi" ends with the Hindi set.
    /// </summary>
    internal static ResourceManager GetLocalizedResourceManager()
    {
        ResourceManager resources = CreateResourceManager(GlobalFunction.LanguageName);
        if (GlobalFunction.TableLangName != GlobalFunction.LanguageName)
        {
            resources = CreateResourceManager(GlobalFunction.TableLangName);
        }
        return resources;
    }

    /// <summary>
    /// Inverse of DirectionCharToCode. Codes 0 to 3 map to N, S, E and W, and any other code
    /// throws.
    /// </summary>
    public static char DirectionCodeToChar(byte code)
    {
        switch (code)
        {
            case 0: return 'N';
            case 1: return 'S';
            case 2: return 'E';
            case 3: return 'W';
            default: throw new Exception("Direction not found");
        }
    }

    /// <summary>
    /// Accepts only the uppercase letters N, S, E and W. Lowercase letters or any other character
    /// throw.
    /// </summary>
    public static byte DirectionCharToCode(char direction)
    {
        switch (direction)
        {
            case 'N': return 0;
            case 'S': return 1;
            case 'E': return 2;
            case 'W': return 3;
            default: throw new Exception("Direction not found");
        }
    }

    #region Options
    /// <summary>
    /// Each row carries an ID and up to two settings. For paired options, Set0 goes to this class's
    /// field and Set1 to the matching GlobalFunction option. Single options use Set1 alone. IDs
    /// without a case are ignored. IDs 12 to 15 ignore the stored values: the note is cleared,
    /// print mode is zeroed, and birth date and time take the current moment.
    /// </summary>
    public static void LoadOptionsFromDatabase()
    {
        string sql = "Select ID,Set0,Set1,Set2 from LeoPalmAO where id is not null order by id";
        DataTable table = DBModule.GetDataTable(sql, "LeoMaster", true);
        for (int i = 0; i < table.Rows.Count; i++)
        {
            DataRow row = table.Rows[i];
            switch (Convert.ToInt16(row["ID"]))
            {
                case 1:
                    // The stored "0" or "1" text is converted to a number and then to bool, so any
                    // non-zero value means true.
                    DisplayFlag = Convert.ToBoolean(Convert.ToInt16(row["Set0"]));
                    GlobalFunction.OptCalculationMode = Convert.ToBoolean(Convert.ToByte(row["Set1"]));
                    break;
                case 2:
                    try
                    {
                        // Convert.ToChar on a string succeeds only for a single character. A
                        // longer, empty or DBNull Set0 throws, and the Set1 value is used instead.
                        AyanamsaName = Convert.ToChar(row["Set0"]);
                    }
                    catch (Exception)
                    {
                        AyanamsaName = Convert.ToChar(row["Set1"]);
                    }
                    GlobalFunction.OptAyanamsaName = Convert.ToChar(row["Set1"]);
                    break;
                case 3:
                    AshtakVargaFlag = Convert.ToBoolean(Convert.ToByte(row["Set0"]));
                    GlobalFunction.OptAshtakVarga = Convert.ToBoolean(Convert.ToByte(row["Set1"]));
                    break;
                case 4:
                    UnpFlag = Convert.ToBoolean(Convert.ToByte(row["Set0"]));
                    GlobalFunction.OptUNP = Convert.ToBoolean(Convert.ToByte(row["Set1"]));
                    break;
                case 5:
                    RahuFlag = Convert.ToBoolean(Convert.ToByte(row["Set0"]));
                    GlobalFunction.OptRahu = Convert.ToBoolean(Convert.ToByte(row["Set1"]));
                    break;
                case 6:
                    ChartStyle = Convert.ToByte(row["Set0"]);
                    GlobalFunction.OptChartStyle = Convert.ToByte(row["Set1"]);
                    break;
                case 7:
                    MatchingStyle = Convert.ToByte(row["Set0"]);
                    GlobalFunction.OptMatchingStyle = Convert.ToByte(row["Set1"]);
                    break;
                case 8:
                    VarshphalMethod = Convert.ToByte(row["Set0"]);
                    GlobalFunction.OptVarshphalMethod = Convert.ToByte(row["Set1"]);
                    break;
                case 10:
                    DisplayColorScheme = row["Set0"].ToString();
                    ActiveColorScheme = row["Set0"].ToString();
                    break;
                case 11:
                    LanguageId = Convert.ToByte(row["Set1"]);
                    break;
                case 12:
                    SavedNote = "";
                    break;
                case 13:
                    PrintMode = 0;
                    break;
                case 14:
                    BirthDate.StrToDtType(DateTime.Now.ToString("dd/MM/yyyy"));
                    break;
                case 15:
                    BirthTime.StrToTmType(DateTime.Now.ToString("HH:mm:ss"));
                    break;
                case 16:
                    CountryName = row["Set1"].ToString();
                    break;
                case 17:
                    CountryCode = row["Set1"].ToString();
                    break;
                case 18:
                    State = row["Set1"].ToString();
                    break;
                case 19:
                    StateCode = row["Set1"].ToString();
                    break;
                case 20:
                    District = row["Set1"].ToString();
                    break;
                case 21:
                    City = row["Set1"].ToString();
                    break;
                case 22:
                    BirthLatitude.StrToLatLongType(Convert.ToString(row["Set1"]));
                    break;
                case 23:
                    BirthLongitude.StrToLatLongType(Convert.ToString(row["Set1"]));
                    break;
                case 24:
                    BirthZone.StrToLatLongType(Convert.ToString(row["Set1"]));
                    break;
                case 25:
                    TimeCorrectionString = row["Set1"].ToString();
                    break;
                case 28:
                    EndPageName = row["Set1"].ToString();
                    break;
                case 29:
                    PrinterName = row["Set1"].ToString();
                    break;
                case 30:
                    PageName = row["Set1"].ToString();
                    break;
                case 32:
                    PaddhatiType = Convert.ToByte(row["Set0"]);
                    GlobalFunction.OptAstPaddhatiType = Convert.ToByte(row["Set1"]);
                    break;
                case 34:
                    AstPlanetOrder = Convert.ToByte(row["Set0"]);
                    GlobalFunction.OptAstPlanetOrd = Convert.ToByte(row["Set1"]);
                    break;
                case 35:
                    AstRasiOrder = Convert.ToByte(row["Set0"]);
                    GlobalFunction.OptAstRasiOrd = Convert.ToByte(row["Set1"]);
                    break;
                case 36:
                    AstHouseAsPer = Convert.ToByte(row["Set0"]);
                    GlobalFunction.OptAstHouse = Convert.ToByte(row["Set1"]);
                    break;
                case 37:
                    PrintColorScheme = row["Set1"].ToString();
                    break;
                case 38:
                    PackageId = Convert.ToByte(row["Set1"]);
                    break;
                case 39:
                    ModelName = row["Set1"].ToString();
                    break;
                case 40:
                    DisplayBorder = row["Set1"].ToString();
                    break;
                case 41:
                    PrintBorder = row["Set1"].ToString();
                    break;
                case 42:
                    PrintOption = Convert.ToInt32(row["Set1"]);
                    break;
                case 43:
                    CombustionMode = Convert.ToByte(row["Set0"]);
                    GlobalFunction.OptCombustionMode = Convert.ToByte(row["Set1"]);
                    break;
                case 44:
                    AshtottariMode = Convert.ToByte(row["Set0"]);
                    GlobalFunction.OptAshtottariMode = Convert.ToByte(row["Set1"]);
                    break;
                case 45:
                    CalanderMode = Convert.ToByte(row["Set0"]);
                    GlobalFunction.OptCalanderMode = Convert.ToByte(row["Set1"]);
                    break;
                case 46:
                    try
                    {
                        AyanamsaNameForPrinting = Convert.ToChar(row["Set0"]);
                    }
                    catch (Exception)
                    {
                        AyanamsaNameForPrinting = Convert.ToChar(row["Set1"]);
                    }
                    GlobalFunction.OptAyanamsaNameForPrinting = Convert.ToChar(row["Set1"]);
                    break;
                case 47:
                    AstrologerColorScheme = row["Set1"].ToString();
                    break;
                case 48:
                    AstrologerFontScheme = row["Set1"].ToString();
                    break;
                case 49:
                    SolvoTix.LeoPrint.PageNoCenterFlag = Convert.ToBoolean(Convert.ToByte(row["Set0"]));
                    break;
                case 51:
                    PrintFontScheme = row["Set1"].ToString();
                    break;
            }
        }
        // Runs after the loop, because the ayanamsa letters only become indexes once all rows are
        // read. The four lookups cover the display and option letters, plain and printing
        // variants.
        AyanamsaIndex = (byte)new Astronomy().GetAyanamsaIndex(AyanamsaName);
        GlobalFunction.OptAyanamsaIndex = (byte)new Astronomy().GetAyanamsaIndex(GlobalFunction.OptAyanamsaName);
        AyanamsaIndexForPrinting = (byte)new Astronomy().GetAyanamsaIndex(AyanamsaNameForPrinting);
        GlobalFunction.OptAyanamsaIndexForPrinting = (byte)new Astronomy().GetAyanamsaIndex(GlobalFunction.OptAyanamsaNameForPrinting);
        // The ayanamsa arrays are reloaded every time options are loaded, and PendingResults is
        // replaced with an empty list.
        LoadAyanamsaTable();
        ResetPendingResults();
    }

    /// <summary>
    /// Writes options back by OptName rather than ID. It loops over every ID up to the table's
    /// maximum, and IDs without a case are skipped by continue. values[0] must equal the row's
    /// OptName text. Single options write the same value into both columns. IDs 12 to 15 are never
    /// saved.
    /// </summary>
    public static void SaveOptionsToDatabase()
    {
        string sql = "Update LeoPalmAO set Set0=@p3, Set1=@p2 where OptName=@p1";
        // Names pair by position with values: values[0] feeds @p1 (the name), values[1] feeds @p3
        // (Set0) and values[2] feeds @p2 (Set1). This mirrors the load, where Set0 holds this
        // class's field and Set1 the GlobalFunction option.
        string[] names = new string[] { "@p1", "@p3", "@p2" };
        object[] values = new object[3];
        // The highest ID sets the loop's upper bound, so any ID added later is visited but skipped
        // unless it has a case.
        int maxId = Convert.ToInt32(DBModule.GetExecuteScalar("Select Max(ID) from LeoPalmAO", "LeoMaster", true));
        for (int id = 1; id <= maxId; id++)
        {
            switch (id)
            {
                case 1:
                    values[0] = "DisplayFlag";
                    values[1] = DisplayFlag ? "1" : "0";
                    values[2] = GlobalFunction.OptCalculationMode ? "1" : "0";
                    break;
                case 2:
                    values[0] = "AyanamsaName";
                    values[1] = AyanamsaName.ToString();
                    values[2] = GlobalFunction.OptAyanamsaName.ToString();
                    break;
                case 3:
                    values[0] = "AshtakVarga";
                    values[1] = AshtakVargaFlag ? "1" : "0";
                    values[2] = GlobalFunction.OptAshtakVarga ? "1" : "0";
                    break;
                case 4:
                    values[0] = "UNPFlag";
                    values[1] = UnpFlag ? "1" : "0";
                    values[2] = GlobalFunction.OptUNP ? "1" : "0";
                    break;
                case 5:
                    values[0] = "RahuFlag";
                    values[1] = RahuFlag ? "1" : "0";
                    values[2] = GlobalFunction.OptRahu ? "1" : "0";
                    break;
                case 6:
                    values[0] = "ChartStyle";
                    values[1] = ChartStyle.ToString();
                    values[2] = GlobalFunction.OptChartStyle.ToString();
                    break;
                case 7:
                    values[0] = "MatchingStyle";
                    values[1] = MatchingStyle.ToString();
                    values[2] = GlobalFunction.OptMatchingStyle.ToString();
                    break;
                case 8:
                    values[0] = "VarshphalMethod";
                    values[1] = VarshphalMethod.ToString();
                    values[2] = GlobalFunction.OptVarshphalMethod.ToString();
                    break;
                case 10:
                    values[0] = "DisplayColorScheme";
                    values[1] = DisplayColorScheme;
                    values[2] = DisplayColorScheme;
                    break;
                case 11:
                    values[0] = "Language";
                    values[1] = LanguageId;
                    values[2] = LanguageId;
                    break;
                case 16:
                    values[0] = "Country";
                    values[1] = CountryName;
                    values[2] = CountryName;
                    break;
                case 17:
                    values[0] = "CountryCode";
                    values[1] = CountryCode;
                    values[2] = CountryCode;
                    break;
                case 18:
                    values[0] = "State";
                    values[1] = State;
                    values[2] = State;
                    break;
                case 19:
                    values[0] = "StateCode";
                    values[1] = StateCode;
                    values[2] = StateCode;
                    break;
                case 20:
                    values[0] = "District";
                    values[1] = District;
                    values[2] = District;
                    break;
                case 21:
                    values[0] = "City";
                    values[1] = City;
                    values[2] = City;
                    break;
                case 22:
                    values[0] = "Latitude";
                    values[1] = BirthLatitude.LatLongToStrFull();
                    values[2] = BirthLatitude.LatLongToStrFull();
                    break;
                case 23:
                    values[0] = "Longitude";
                    values[1] = BirthLongitude.LatLongToStrFull();
                    values[2] = BirthLongitude.LatLongToStrFull();
                    break;
                case 24:
                    values[0] = "Zone";
                    values[1] = BirthZone.LatLongToStrFull();
                    values[2] = BirthZone.LatLongToStrFull();
                    break;
                case 25:
                    values[0] = "TCorString";
                    values[1] = TimeCorrectionString;
                    values[2] = TimeCorrectionString;
                    break;
                case 28:
                    values[0] = "EndPageName";
                    values[1] = EndPageName;
                    values[2] = EndPageName;
                    break;
                case 29:
                    values[0] = "PrinterName";
                    values[1] = PrinterName;
                    values[2] = PrinterName;
                    break;
                case 30:
                    values[0] = "PageName";
                    values[1] = PageName;
                    values[2] = PageName;
                    break;
                case 32:
                    values[0] = "Paddhati";
                    values[1] = PaddhatiType;
                    values[2] = GlobalFunction.OptAstPaddhatiType;
                    break;
                case 34:
                    values[0] = "AstPlanetOrder";
                    values[1] = AstPlanetOrder;
                    values[2] = GlobalFunction.OptAstPlanetOrd;
                    break;
                case 35:
                    values[0] = "AstRasiOrder";
                    values[1] = AstRasiOrder;
                    values[2] = GlobalFunction.OptAstRasiOrd;
                    break;
                case 36:
                    values[0] = "AstHouseAsPer";
                    values[1] = AstHouseAsPer;
                    values[2] = GlobalFunction.OptAstHouse;
                    break;
                case 37:
                    values[0] = "PrintColorScheme";
                    values[1] = PrintColorScheme;
                    values[2] = PrintColorScheme;
                    break;
                case 38:
                    values[0] = "Package";
                    values[1] = PackageId;
                    values[2] = PackageId;
                    break;
                case 39:
                    values[0] = "Model";
                    values[1] = ModelName;
                    values[2] = ModelName;
                    break;
                case 40:
                    values[0] = "DisplayBorder";
                    values[1] = DisplayBorder;
                    values[2] = DisplayBorder;
                    break;
                case 41:
                    values[0] = "PrintBorder";
                    values[1] = PrintBorder;
                    values[2] = PrintBorder;
                    break;
                case 42:
                    values[0] = "PrintOption";
                    values[1] = PrintOption;
                    values[2] = PrintOption;
                    break;
                case 43:
                    values[0] = "Combust";
                    values[1] = CombustionMode;
                    values[2] = GlobalFunction.OptCombustionMode;
                    break;
                case 44:
                    values[0] = "AshtottariOption";
                    values[1] = AshtottariMode;
                    values[2] = GlobalFunction.OptAshtottariMode;
                    break;
                case 45:
                    values[0] = "CalanderMode";
                    values[1] = CalanderMode;
                    values[2] = GlobalFunction.OptCalanderMode;
                    break;
                case 46:
                    values[0] = "AyanamsaNameForKP";
                    values[1] = AyanamsaNameForPrinting.ToString();
                    values[2] = GlobalFunction.OptAyanamsaNameForPrinting.ToString();
                    break;
                case 47:
                    values[0] = "AstrologerColorScheme";
                    values[1] = AstrologerColorScheme.ToString();
                    values[2] = AstrologerColorScheme.ToString();
                    break;
                case 48:
                    values[0] = "AstrologerFontScheme";
                    values[1] = AstrologerFontScheme.ToString();
                    values[2] = AstrologerFontScheme.ToString();
                    break;
                case 49:
                    values[0] = "PageNoCenterFlag";
                    values[1] = SolvoTix.LeoPrint.PageNoCenterFlag ? "1" : "0";
                    values[2] = SolvoTix.LeoPrint.PageNoCenterFlag ? "1" : "0";
                    break;
                case 51:
                    values[0] = "PrintFontScheme";
                    values[1] = PrintFontScheme;
                    values[2] = PrintFontScheme;
                    break;
                // Inside the switch, continue moves to the next ID of the for loop, so no update
                // runs for IDs without a case.
                default:
                    continue;
            }
            DBModule.GetExecuteNonQuery(sql, names, values, "LeoMaster", true);
        }
    }
    #endregion Options

    /// <summary>
    /// Only "Hindi" selects the Hindi resource set. Every other name, including unknown ones, gets
    /// the general language set. The anchor types only supply the assembly.
    /// </summary>
    public static ResourceManager CreateResourceManager(string languageName)
    {
        if (languageName == "Hindi")
        {
            return new ResourceManager("LeoPalmNet.LangHindi", typeof(HindiResourceAnchor).Assembly);
        }
        return new ResourceManager("LeoPalmNet.Language", typeof(LanguageResourceAnchor).Assembly);
    }

    /// <summary>
    /// Each row's value is four ';'-separated fields: name, date, value and rate. The date's three
    /// '/'-separated parts are stored in reverse order. For example, "A;1/2/3;4.5;6.7" stores "A",
    /// then 3, 2, 1, then 4.5 and 6.7. Numbers are parsed with the current culture.
    /// </summary>
    public static void LoadAyanamsaTable()
    {
        string sql = "Select Value from [ayanamsa_master] order by f2";
        DataTable table = DBModule.GetDataTable(sql, "LeoMaster", true);
        int datePosition = 0;
        AyanamsaNames = new string[table.Rows.Count];
        AyanamsaDateParts = new short[table.Rows.Count * 3];
        AyanamsaValues = new double[table.Rows.Count];
        AyanamsaRates = new double[table.Rows.Count];
        for (int i = 0; i < table.Rows.Count; i++)
        {
            string[] fields = table.Rows[i][0].ToString().Split(';');
            AyanamsaNames[i] = fields[0];
            string[] dateParts = fields[1].Split('/');
            AyanamsaDateParts[datePosition++] = Convert.ToInt16(dateParts[2]);
            AyanamsaDateParts[datePosition++] = Convert.ToInt16(dateParts[1]);
            AyanamsaDateParts[datePosition++] = Convert.ToInt16(dateParts[0]);
            AyanamsaValues[i] = Convert.ToDouble(fields[2]);
            AyanamsaRates[i] = Convert.ToDouble(fields[3]);
        }
        // Called only after all four arrays are filled.
        DBModule.GetDBAyanamsaValue();
    }

    #region Chart Sets
    /// <summary>
    /// Reads the order's horoscope string and splits it on "#;$" if that occurs, otherwise on
    /// commas. It builds two person rows in the order LoadSetByIndex expects: name, sex, date,
    /// time, city, state, district, country code, latitude, longitude, zone and time correction.
    /// Then it creates a set for every row and rebuilds the chart list. Hashtable.Add throws on a
    /// key that already exists, so this runs once unless ClientDataRows is cleared.
    /// </summary>
    public static void LoadOrderHoroscope()
    {
        string sql = "select horostring from ClientOrderDetails where orderno='" + ClientOrderNumber + "'";
        DataTable table = DBModule.GetDataTable(sql, "LeoStar", false);
        // When the order has no row, two default persons with sex 0 and sex 1 are added, dated
        // now.
        if (table.Rows.Count > 0)
        {
            string horoString = table.Rows[0][0].ToString();
            string[] separators;
            if (horoString.Contains("#;$"))
                separators = new string[] { "#;$" };
            else
                separators = new string[] { "," };
            string[] fields = horoString.Split(separators, StringSplitOptions.None);
            CityDB.Country country = new CityDB.Country(15026574);
            // An empty field 17 gets the standard time-correction code before the row is built.
            if (fields[17] == "")
            {
                fields[17] = "S";
            }
            // Commas inside each value are replaced with spaces so the later comma split stays
            // aligned. Field 13 goes in the city position, before fields 11 and 12. The country
            // name in field 10 is turned into its code.
            string firstRow = string.Concat(new string[] {
                fields[6].Replace(',', ' '), ",",
                fields[7].Replace(',', ' '), ",",
                fields[8].Replace(',', ' '), ",",
                fields[9].Replace(',', ' '), ",",
                fields[13].Replace(',', ' '), ",",
                fields[11].Replace(',', ' '), ",",
                fields[12].Replace(',', ' '), ",",
                country.CountryCode[country.GetCountryIndexOnCountryName(fields[10])].ToString(), ",",
                fields[14].Replace(',', ' ').ToUpper(), ",",
                fields[15].Replace(',', ' ').ToUpper(), ",",
                fields[16].Replace(',', ' ').ToUpper(), ",",
                fields[17].Replace(',', ' ').ToUpper() });
            ClientDataRows.Add(1, firstRow);
            // The second person uses the same layout shifted by 13 fields: 19 to 22, then 26, 24
            // and 25, the country from 23, then 27 to 30.
            string secondRow = string.Concat(new string[] {
                fields[19].Replace(',', ' '), ",",
                fields[20].Replace(',', ' '), ",",
                fields[21].Replace(',', ' '), ",",
                fields[22].Replace(',', ' '), ",",
                fields[26].Replace(',', ' '), ",",
                fields[24].Replace(',', ' '), ",",
                fields[25].Replace(',', ' '), ",",
                country.CountryCode[country.GetCountryIndexOnCountryName(fields[23])].ToString(), ",",
                fields[27].Replace(',', ' ').ToUpper(), ",",
                fields[28].Replace(',', ' ').ToUpper(), ",",
                fields[29].Replace(',', ' ').ToUpper(), ",",
                fields[30].Replace(',', ' ').ToUpper() });
            ClientDataRows.Add(2, secondRow);
            // '+' in the stored name becomes ','. The edition defaults to the same text and is
            // overridden only when a field 34 exists.
            ProductName = fields[3].Replace('+', ',');
            ProductEdition = ProductName;
            if (fields.Length > 34)
            {
                ProductEdition = fields[34];
            }
            // Sets both copies of the table language. LoadThemeFromDatabase later reads the
            // GlobalFunction copy.
            TableLangName = GlobalFunction.TableLangName = fields[5];
            PublisherName = Convert.ToString(fields[2]);
            if (ProductName == "")
            {
                ProductName = "Web-FreeKundliWeb";
            }
            SolvoTix.LeoPrint.ReportStyle = 1;
            // If field 32 is empty, missing (index out of range) or not a byte, ReportStyle stays
            // at 1. The catch absorbs the failure.
            try
            {
                if (fields[32] == null || fields[32].Length == 0)
                    SolvoTix.LeoPrint.ReportStyle = 1;
                else
                    SolvoTix.LeoPrint.ReportStyle = Convert.ToByte(fields[32]);
            }
            catch (Exception)
            {
            }
            OutputVariant = 1;
            // Same rule for field 33: any empty, missing or invalid value leaves OutputVariant at
            // 1.
            try
            {
                if (fields[33] == null || fields[33].Length == 0)
                    OutputVariant = 1;
                else
                    OutputVariant = Convert.ToByte(fields[33]);
            }
            catch (Exception)
            {
            }
        }
        else
        {
            ClientDataRows.Add(1, "Mr.,0," + DateTime.Now.ToString("dd/MM/yyyy") + "," + DateTime.Now.ToString("HH:mm:ss") + ",Delhi,,,Ind.,28:39:00:N,77:13:00:E,82:30:00:E,S");
            ClientDataRows.Add(2, "Ms.,1," + DateTime.Now.ToString("dd/MM/yyyy") + "," + DateTime.Now.ToString("HH:mm:ss") + ",Delhi,,,Ind.,28:39:00:N,77:13:00:E,82:30:00:E,S");
        }
        // The male and female sets are reset to empty objects here. PrepareStartup reassigns them
        // from the finished sets.
        SetsByIndex = new Hashtable();
        GlobalFunction.MaleSet = new SetClass();
        GlobalFunction.FemaleSet = new SetClass();
        // Walks keys 1 to Count, so it depends on the rows being numbered without gaps. CurrentSet
        // is cleared after each set is stored, so no set is left selected until SelectSetByIndex
        // runs.
        for (int i = 1; i <= ClientDataRows.Count; i++)
        {
            LoadSetByIndex(i);
            SetsByIndex.Add(i, CurrentSet);
            CurrentSet = null;
        }
        BuildSetEntries();
    }

    /// <summary>
    /// Splits the row on '$' first. Section 0 holds the comma fields, and section 1, when present,
    /// holds the group path. It also records the index in CurrentSetIndex.
    /// </summary>
    public static void LoadSetByIndex(int index)
    {
        CurrentSetIndex = index;
        string[] sections = ClientDataRows[index].ToString().Split('$');
        string[] fields = sections[0].Split(',');
        CityDB.Country country = new CityDB.Country(15026574);
        CurrentSet = new SetClass();
        CurrentSet.Name = fields[0];
        CurrentSet.Sex = Convert.ToByte(fields[1]);
        CurrentSet.DOB.StrToDtType(fields[2]);
        CurrentSet.TOB.StrToTmType(fields[3]);
        CurrentSet.City = fields[4];
        CurrentSet.State = fields[5];
        CurrentSet.District = fields[6];
        CurrentSet.CountryCode = fields[7];
        CurrentSet.Country = country.GetCountryOnCountryCode(CurrentSet.CountryCode);
        CurrentSet.Latitude.StrToLatLongType(fields[8]);
        CurrentSet.Longitude.StrToLatLongType(fields[9]);
        CurrentSet.Zone.StrToLatLongType(fields[10]);
        CurrentSet.TCorString = fields[11];
        // The country's data string is split on '#', and its second item becomes the country time
        // correction.
        string[] countryData = country.CountryData[country.GetCountryIndexOnCountryCode(CurrentSet.CountryCode)].ToString().Split('#');
        CurrentSet.CountryTimeCorr = countryData[1];
        // Convert.ToChar needs TCorString to be exactly one character, such as the "S" default
        // LoadOrderHoroscope writes.
        CurrentSet.TCor = GlobalFunction.GetTCorValFromIndex(GlobalFunction.GetTCorListIndex(Convert.ToChar(CurrentSet.TCorString)));
        CurrentSet.OptPredictionYear = (short)DateTime.Now.Year;
        // Rows with more than 12 fields carry a group ID and name in fields 12 and 13, and then
        // must also have a '$' section for the path. Shorter rows get group 0 with empty names.
        if (fields.Length > 12)
        {
            CurrentSet.GroupId = Convert.ToInt32(fields[12]);
            CurrentSet.GroupName = fields[13];
            CurrentSet.GroupPathArray = sections[1];
            return;
        }
        CurrentSet.GroupId = 0;
        CurrentSet.GroupName = "";
        CurrentSet.GroupPathArray = "";
    }

    /// <summary>
    /// The Hashtable indexer returns null for a missing key, so an unknown index leaves CurrentSet
    /// null instead of throwing.
    /// </summary>
    public static void SelectSetByIndex(int index)
    {
        CurrentSet = null;
        CurrentSet = (SetClass)SetsByIndex[index];
    }
    #endregion Chart Sets

    /// <summary>
    /// Returns the text unchanged and ignores the flag. Adding a null text to "" yields "", so null
    /// comes back as an empty string.
    /// </summary>
    public static string CopyTextOnly(string text, byte flag)
    {
        string result = "";
        result += text;
        return result;
    }

    /// <summary>
    /// Like CopyTextOnly, both flags are ignored and null becomes "".
    /// </summary>
    public static string CopyTextWithTwoFlags(string text, byte firstFlag, byte secondFlag)
    {
        string result = "";
        result += text;
        return result;
    }

    /// <summary>
    /// Same behaviour as CopyTextOnly: the flag is ignored and null becomes "".
    /// </summary>
    public static string CopyTextWithFlag(string text, byte flag)
    {
        string result = "";
        result += text;
        return result;
    }

    /// <summary>
    /// Reads the first column of the first row. SaveMuhurtaInput keeps that table at one row.
    /// </summary>
    public static string LoadMuhurtaInput()
    {
        string sql = "select MuInputString from MuhurtaStrings";
        return DBModule.GetExecuteScalar(sql, "LeoMaster", true).ToString();
    }

    /// <summary>
    /// Deletes every row before inserting, so one stored input replaces all earlier ones. A null
    /// input is stored as an empty string.
    /// </summary>
    public static void SaveMuhurtaInput(string input)
    {
        string sql = "Delete from MuhurtaStrings";
        DBModule.GetExecuteNonQuery(sql, "LeoMaster", true);
        sql = "insert into MuhurtaStrings Values(@p1)";
        DBModule.GetExecuteNonQuery(sql, new string[] { "@p1" }, new object[] { input ?? "" }, "LeoMaster", true);
    }

    #region Resource Templates
    /// <summary>
    /// Splits the template on SectionSeparator, expands each part, joins the results and splits
    /// again. A resource reference that expands to several items therefore becomes several array
    /// elements. For example, "Title*#*%$&amp;Signs(0-2)" with the resource Signs holding
    /// "A*#*B*#*C" returns ["Title", "A", "C"].
    /// </summary>
    public static string[] ExpandResourceTemplate(string template, ref ResourceManager resources)
    {
        string[] separator = new string[] { SectionSeparator };
        string[] parts = template.Split(separator, StringSplitOptions.None);
        string result = "";
        for (int i = 0; i < parts.Length; i++)
        {
            result = result + ExpandTemplatePart(parts[i], ref resources) + SectionSeparator;
        }
        // Removes the separator added after the last part, so the final split produces no trailing
        // empty element.
        result = result.Substring(0, result.Length - SectionSeparator.Length);
        return result.Split(separator, StringSplitOptions.None);
    }

    /// <summary>
    /// Loads the resource string, expands any references nested in its items, then keeps only the
    /// items named in the '-'-separated index list, in list order. Each kept item is expanded once
    /// more. An index past the item count throws.
    /// </summary>
    private static string ExpandResourceEntry(string key, string indexList, ref ResourceManager resources)
    {
        string[] separator = new string[] { SectionSeparator };
        string[] entries = resources.GetString(key).Split(separator, StringSplitOptions.None);
        string[] indexes = indexList.Split('-');
        string expanded = "";
        for (int i = 0; i < entries.Length; i++)
        {
            expanded = expanded + ExpandTemplatePart(entries[i], ref resources) + SectionSeparator;
        }
        expanded = expanded.Substring(0, expanded.Length - SectionSeparator.Length);
        entries = expanded.Split(separator, StringSplitOptions.None);
        string selected = "";
        for (int i = 0; i < indexes.Length; i++)
        {
            selected = selected + ExpandTemplatePart(entries[Convert.ToInt32(indexes[i])], ref resources) + SectionSeparator;
        }
        selected = selected.Substring(0, selected.Length - SectionSeparator.Length);
        return selected;
    }

    //a part starting with %$& names a resource entry followed by the wanted indexes in brackets
    private static string ExpandTemplatePart(string part, ref ResourceManager resources)
    {
        // The marker test uses the trimmed text. The key runs from after the three marker
        // characters to the '('.
        string trimmed = part.Trim();
        if (trimmed.StartsWith("%$&"))
        {
            string key = trimmed.Substring(3, trimmed.IndexOf('(') - 3);
            // The index list is taken from after '(' up to, but not including, the last character,
            // which is assumed to be ')'.
            string indexList = trimmed.Substring(trimmed.IndexOf('(') + 1, trimmed.Length - trimmed.IndexOf('(') - 2);
            return ExpandResourceEntry(key, indexList, ref resources);
        }
        // Parts ending in CRLF are returned untrimmed so their line break survives. All other
        // parts lose their surrounding whitespace.
        if (part.EndsWith("\r\n"))
        {
            return part;
        }
        return trimmed;
    }
    #endregion Resource Templates

    /// <summary>
    /// Reads only the first line of the file. It shifts each character down by (i + 20) % 49, where
    /// i is its position: position 0 drops by 20, position 29 by 0 and position 30 by 1. The
    /// decoded text is then split on the given separator.
    /// </summary>
    public static string[] ReadDecodedFields(string path, char separator)
    {
        string line = new StreamReader(path).ReadLine();
        string decoded = string.Empty;
        for (int i = 0; i < line.Length; i++)
        {
            decoded = decoded + Convert.ToChar(Convert.ToInt32(line[i]) - (i + 20) % 49);
        }
        return decoded.Split(separator);
    }

    /// <summary>
    /// Takes the fourth '#'-separated field of the install file in the install folder.
    /// InstallDirectory must already be set by PrepareStartup.
    /// </summary>
    public static void LoadInstallTag()
    {
        InstallTag = ReadDecodedFields(Path.Combine(InstallDirectory, "install.txt"), '#')[3];
    }

    public static void ResetPendingResults()
    {
        PendingResults = new ArrayList();
    }

    /// <summary>
    /// Codes 1 to 12 map to the listed languages, and every other code maps to "English".
    /// </summary>
    public static string LanguageNameFromCode(int code)
    {
        switch (code)
        {
            case 1: return "Hindi";
            case 2: return "Gujarati";
            case 3: return "Marathi";
            case 4: return "Tamil";
            case 5: return "Telugu";
            case 6: return "Thai";
            case 7: return "Bengali";
            case 8: return "Punjabi";
            case 9: return "Nepali";
            case 10: return "Oriya";
            case 11: return "Spanish";
            case 12: return "Malayalam";
            default: return "English";
        }
    }

    /// <summary>
    /// Inverse of LanguageNameFromCode. Unknown names, and "English", return 0, which maps back to
    /// "English", so round trips hold for every listed name.
    /// </summary>
    internal static byte LanguageCodeFromName(string name)
    {
        switch (name)
        {
            case "Hindi": return 1;
            case "Gujarati": return 2;
            case "Marathi": return 3;
            case "Tamil": return 4;
            case "Telugu": return 5;
            case "Thai": return 6;
            case "Bengali": return 7;
            case "Punjabi": return 8;
            case "Nepali": return 9;
            case "Oriya": return 10;
            case "Spanish": return 11;
            case "Malayalam": return 12;
            default: return 0;
        }
    }

    #region Fonts
    /// <summary>
    /// Entries are separated by ItemSeparator, and each has the form family#size#styleIndex. For
    /// example, "Arial#12#1" gives Arial at size 12 with bold style. Size is parsed with the
    /// current culture, and styleIndex goes through GetStyleForIndex.
    /// </summary>
    internal static FontSpec[] ParseFontSpecs(string value)
    {
        string[] items = value.Split(ItemSeparator);
        FontSpec[] specs = new FontSpec[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            string[] parts = items[i].Split('#');
            specs[i].FontFamily = new FontFamily(parts[0]);
            specs[i].FontSize = Convert.ToDouble(parts[1]);
            specs[i].Appearance = GetStyleForIndex(Convert.ToInt32(parts[2]));
        }
        return specs;
    }

    internal static void LoadFontScheme()
    {
        // The scheme is matched by both name and table language, so FontSchemeName and
        // TableLangName must be set first. A missing row yields an empty value string.
        string value = QueryFirstString("select schval from fontmaster where Schname='" + QuoteSql(FontSchemeName) + "' and schlang='" + QuoteSql(TableLangName) + "'");
        DisplayFonts = ParseFontSpecs(value);
        // All three arrays reference one instance, so a change to an element through one name is
        // seen through the others.
        PrintFonts = ActiveFonts = DisplayFonts;
    }

    /// <summary>
    /// Needs at least 23 font entries, and entries past the 23rd are ignored. Entries 0 to 15 fill
    /// theme slots 01 to 16 in order. Entries 16, 17 and 18 fill slots 23, 22 and 21. Entries 19 to
    /// 22 fill slots 17 to 20, so a scheme string must follow this order.
    /// </summary>
    internal static PrintTheme BuildThemeFonts()
    {
        DisplayTheme.ThemeFontFamily01 = PrintFonts[0].FontFamily;
        DisplayTheme.ThemeFontSize01 = PrintFonts[0].FontSize;
        DisplayTheme.ThemeTextStyle01 = PrintFonts[0].Appearance;
        DisplayTheme.ThemeFontFamily02 = PrintFonts[1].FontFamily;
        DisplayTheme.ThemeFontSize02 = PrintFonts[1].FontSize;
        DisplayTheme.ThemeTextStyle02 = PrintFonts[1].Appearance;
        DisplayTheme.ThemeFontFamily03 = PrintFonts[2].FontFamily;
        DisplayTheme.ThemeFontSize03 = PrintFonts[2].FontSize;
        DisplayTheme.ThemeTextStyle03 = PrintFonts[2].Appearance;
        DisplayTheme.ThemeFontFamily04 = PrintFonts[3].FontFamily;
        DisplayTheme.ThemeFontSize04 = PrintFonts[3].FontSize;
        DisplayTheme.ThemeTextStyle04 = PrintFonts[3].Appearance;
        DisplayTheme.ThemeFontFamily05 = PrintFonts[4].FontFamily;
        DisplayTheme.ThemeFontSize05 = PrintFonts[4].FontSize;
        DisplayTheme.ThemeTextStyle05 = PrintFonts[4].Appearance;
        DisplayTheme.ThemeFontFamily06 = PrintFonts[5].FontFamily;
        DisplayTheme.ThemeFontSize06 = PrintFonts[5].FontSize;
        DisplayTheme.ThemeTextStyle06 = PrintFonts[5].Appearance;
        DisplayTheme.ThemeFontFamily07 = PrintFonts[6].FontFamily;
        DisplayTheme.ThemeFontSize07 = PrintFonts[6].FontSize;
        DisplayTheme.ThemeTextStyle07 = PrintFonts[6].Appearance;
        DisplayTheme.ThemeFontFamily08 = PrintFonts[7].FontFamily;
        DisplayTheme.ThemeFontSize08 = PrintFonts[7].FontSize;
        DisplayTheme.ThemeTextStyle08 = PrintFonts[7].Appearance;
        DisplayTheme.ThemeFontFamily09 = PrintFonts[8].FontFamily;
        DisplayTheme.ThemeFontSize09 = PrintFonts[8].FontSize;
        DisplayTheme.ThemeTextStyle09 = PrintFonts[8].Appearance;
        DisplayTheme.ThemeFontFamily10 = PrintFonts[9].FontFamily;
        DisplayTheme.ThemeFontSize10 = PrintFonts[9].FontSize;
        DisplayTheme.ThemeTextStyle10 = PrintFonts[9].Appearance;
        DisplayTheme.ThemeFontFamily11 = PrintFonts[10].FontFamily;
        DisplayTheme.ThemeFontSize11 = PrintFonts[10].FontSize;
        DisplayTheme.ThemeTextStyle11 = PrintFonts[10].Appearance;
        DisplayTheme.ThemeFontFamily12 = PrintFonts[11].FontFamily;
        DisplayTheme.ThemeFontSize12 = PrintFonts[11].FontSize;
        DisplayTheme.ThemeTextStyle12 = PrintFonts[11].Appearance;
        DisplayTheme.ThemeFontFamily13 = PrintFonts[12].FontFamily;
        DisplayTheme.ThemeFontSize13 = PrintFonts[12].FontSize;
        DisplayTheme.ThemeTextStyle13 = PrintFonts[12].Appearance;
        DisplayTheme.ThemeFontFamily14 = PrintFonts[13].FontFamily;
        DisplayTheme.ThemeFontSize14 = PrintFonts[13].FontSize;
        DisplayTheme.ThemeTextStyle14 = PrintFonts[13].Appearance;
        DisplayTheme.ThemeFontFamily15 = PrintFonts[14].FontFamily;
        DisplayTheme.ThemeFontSize15 = PrintFonts[14].FontSize;
        DisplayTheme.ThemeTextStyle15 = PrintFonts[14].Appearance;
        DisplayTheme.ThemeFontFamily16 = PrintFonts[15].FontFamily;
        DisplayTheme.ThemeFontSize16 = PrintFonts[15].FontSize;
        DisplayTheme.ThemeTextStyle16 = PrintFonts[15].Appearance;
        DisplayTheme.ThemeFontFamily23 = PrintFonts[16].FontFamily;
        DisplayTheme.ThemeFontSize23 = PrintFonts[16].FontSize;
        DisplayTheme.ThemeTextStyle23 = PrintFonts[16].Appearance;
        DisplayTheme.ThemeFontFamily22 = PrintFonts[17].FontFamily;
        DisplayTheme.ThemeFontSize22 = PrintFonts[17].FontSize;
        DisplayTheme.ThemeTextStyle22 = PrintFonts[17].Appearance;
        DisplayTheme.ThemeFontFamily21 = PrintFonts[18].FontFamily;
        DisplayTheme.ThemeFontSize21 = PrintFonts[18].FontSize;
        DisplayTheme.ThemeTextStyle21 = PrintFonts[18].Appearance;
        DisplayTheme.ThemeFontFamily17 = PrintFonts[19].FontFamily;
        DisplayTheme.ThemeFontSize17 = PrintFonts[19].FontSize;
        DisplayTheme.ThemeTextStyle17 = PrintFonts[19].Appearance;
        DisplayTheme.ThemeFontFamily18 = PrintFonts[20].FontFamily;
        DisplayTheme.ThemeFontSize18 = PrintFonts[20].FontSize;
        DisplayTheme.ThemeTextStyle18 = PrintFonts[20].Appearance;
        DisplayTheme.ThemeFontFamily19 = PrintFonts[21].FontFamily;
        DisplayTheme.ThemeFontSize19 = PrintFonts[21].FontSize;
        DisplayTheme.ThemeTextStyle19 = PrintFonts[21].Appearance;
        DisplayTheme.ThemeFontFamily20 = PrintFonts[22].FontFamily;
        DisplayTheme.ThemeFontSize20 = PrintFonts[22].FontSize;
        DisplayTheme.ThemeTextStyle20 = PrintFonts[22].Appearance;
        return DisplayTheme;
    }

    /// <summary>
    /// Returns the first column of the first row from the master database, or an empty string when
    /// the query returns no rows.
    /// </summary>
    internal static string QueryFirstString(string sql)
    {
        string result = "";
        DataTable table = DBModule.GetDataTable(sql, "LeoMaster", true);
        if (table.Rows.Count > 0)
        {
            result = table.Rows[0][0].ToString();
        }
        return result;
    }

    /// <summary>
    /// Languages not listed, such as Thai, Nepali, Spanish and Malayalam, keep the starting value
    /// 2, the same as English, Hindi and Marathi.
    /// </summary>
    public static byte GetFontIndexForLanguage(string languageName)
    {
        byte index = 2;
        if (languageName == "English") index = 2;
        else if (languageName == "Hindi") index = 2;
        else if (languageName == "Gujarati") index = 3;
        else if (languageName == "Marathi") index = 2;
        else if (languageName == "Tamil") index = 5;
        else if (languageName == "Telugu") index = 6;
        else if (languageName == "Bengali") index = 7;
        else if (languageName == "Punjabi") index = 8;
        else if (languageName == "Oriya") index = 10;
        return index;
    }
    #endregion Fonts

    /// <summary>
    /// Each byte becomes one character through Strings.Chr, so 65 gives 'A'.
    /// </summary>
    public static string BytesToText(byte[] bytes)
    {
        string text = "";
        for (int i = 0; i < bytes.Length; i++)
        {
            text = text + Microsoft.VisualBasic.Strings.Chr(bytes[i]);
        }
        return text;
    }

    /// <summary>
    /// Builds a string in the same byte-by-byte way as BytesToText, then passes it through
    /// DBModule.DecodeString.
    /// </summary>
    public static string DecodeDatabaseBytes(byte[] bytes)
    {
        string text = "";
        for (int i = 0; i < bytes.Length; i++)
        {
            text = text + Microsoft.VisualBasic.Strings.Chr(bytes[i]);
        }
        text = DBModule.DecodeString(text);
        return text;
    }

    public static string DecompressEnglishBytes(byte[] bytes)
    {
        return GlobalFunction.DecompressEngString(bytes);
    }

    #region Colors
    /// <summary>
    /// Matches the scheme name with LIKE, so % and _ in a name act as wildcards, and the first
    /// matching row is used. Each ItemSeparator entry has the form r#g#b with byte values. For
    /// example, "255#0#0" gives pure red. More entries than the colours array holds would index
    /// past its end.
    /// </summary>
    public static void LoadColorScheme(string schemeName, ref Color[] colors)
    {
        DataTable table = DBModule.GetDataTable("select schvalue from colormaster where schname like '" + QuoteSql(schemeName) + "'", "LeoMaster", true);
        string value;
        if (table.Rows.Count > 0)
        {
            value = table.Rows[0]["schvalue"].ToString();
        }
        else
        {
            // When the named scheme is not found, DisplayColorScheme is reset to "Standard" as a
            // side effect, even if a different scheme was asked for. That scheme is then read
            // instead.
            DisplayColorScheme = "Standard";
            table = DBModule.GetDataTable("select schvalue from colormaster where schname like '" + QuoteSql(DisplayColorScheme) + "'", "LeoMaster", true);
            value = table.Rows[0]["schvalue"].ToString();
        }
        string[] items = value.Split(ItemSeparator);
        for (int i = 0; i < items.Length; i++)
        {
            string[] rgb = items[i].Split('#');
            colors[i] = Color.FromRgb(Convert.ToByte(rgb[0]), Convert.ToByte(rgb[1]), Convert.ToByte(rgb[2]));
        }
    }

    /// <summary>
    /// Loads the scheme into an 82-slot array. Slots 0 to 30 fill colours 01 to 31. Slots 31 to 43
    /// fill ThemeColorsA and 44 to 55 fill ThemeColorsB. Slots 56 to 65 fill colours 38 to 47, 66
    /// to 71 fill 32 to 37, and 72 to 81 fill 52 to 61. A scheme with fewer entries leaves the
    /// remaining slots as default colours.
    /// </summary>
    public static PrintTheme BuildColorTheme(string schemeName)
    {
        Color[] colors = new Color[82];
        LoadColorScheme(schemeName, ref colors);
        // The palette keeps the whole raw array, including the slots copied into the theme below.
        ColorPalette.Colors = colors;
        PrintTheme.ThemeColor01 = colors[0];
        PrintTheme.ThemeColor02 = colors[1];
        PrintTheme.ThemeColor03 = colors[2];
        PrintTheme.ThemeColor04 = colors[3];
        PrintTheme.ThemeColor05 = colors[4];
        PrintTheme.ThemeColor06 = colors[5];
        PrintTheme.ThemeColor07 = colors[6];
        PrintTheme.ThemeColor08 = colors[7];
        PrintTheme.ThemeColor09 = colors[8];
        PrintTheme.ThemeColor10 = colors[9];
        PrintTheme.ThemeColor11 = colors[10];
        PrintTheme.ThemeColor12 = colors[11];
        PrintTheme.ThemeColor13 = colors[12];
        PrintTheme.ThemeColor14 = colors[13];
        PrintTheme.ThemeColor15 = colors[14];
        PrintTheme.ThemeColor16 = colors[15];
        PrintTheme.ThemeColor17 = colors[16];
        PrintTheme.ThemeColor18 = colors[17];
        PrintTheme.ThemeColor19 = colors[18];
        PrintTheme.ThemeColor20 = colors[19];
        PrintTheme.ThemeColor21 = colors[20];
        PrintTheme.ThemeColor22 = colors[21];
        PrintTheme.ThemeColor23 = colors[22];
        PrintTheme.ThemeColor24 = colors[23];
        PrintTheme.ThemeColor25 = colors[24];
        PrintTheme.ThemeColor26 = colors[25];
        PrintTheme.ThemeColor27 = colors[26];
        PrintTheme.ThemeColor28 = colors[27];
        PrintTheme.ThemeColor29 = colors[28];
        PrintTheme.ThemeColor30 = colors[29];
        PrintTheme.ThemeColor31 = colors[30];
        PrintTheme.ThemeColorsA = new Color[13];
        PrintTheme.ThemeColorsB = new Color[12];
        for (int i = 0; i < 13; i++)
        {
            PrintTheme.ThemeColorsA[i] = colors[31 + i];
        }
        for (int i = 0; i < 12; i++)
        {
            PrintTheme.ThemeColorsB[i] = colors[44 + i];
        }
        PrintTheme.ThemeColor38 = colors[56];
        PrintTheme.ThemeColor39 = colors[57];
        PrintTheme.ThemeColor40 = colors[58];
        PrintTheme.ThemeColor41 = colors[59];
        PrintTheme.ThemeColor42 = colors[60];
        PrintTheme.ThemeColor43 = colors[61];
        PrintTheme.ThemeColor44 = colors[62];
        PrintTheme.ThemeColor45 = colors[63];
        PrintTheme.ThemeColor46 = colors[64];
        PrintTheme.ThemeColor47 = colors[65];
        PrintTheme.ThemeColor32 = colors[66];
        PrintTheme.ThemeColor33 = colors[67];
        PrintTheme.ThemeColor34 = colors[68];
        PrintTheme.ThemeColor35 = colors[69];
        PrintTheme.ThemeColor36 = colors[70];
        PrintTheme.ThemeColor37 = colors[71];
        PrintTheme.ThemeColor52 = colors[72];
        PrintTheme.ThemeColor53 = colors[73];
        PrintTheme.ThemeColor54 = colors[74];
        PrintTheme.ThemeColor55 = colors[75];
        PrintTheme.ThemeColor56 = colors[76];
        PrintTheme.ThemeColor57 = colors[77];
        PrintTheme.ThemeColor58 = colors[78];
        PrintTheme.ThemeColor59 = colors[79];
        PrintTheme.ThemeColor60 = colors[80];
        PrintTheme.ThemeColor61 = colors[81];
        // Colours 48 to 51 are not stored in the scheme. They copy colours 42 to 45.
        PrintTheme.ThemeColor48 = PrintTheme.ThemeColor42;
        PrintTheme.ThemeColor49 = PrintTheme.ThemeColor43;
        PrintTheme.ThemeColor50 = PrintTheme.ThemeColor44;
        PrintTheme.ThemeColor51 = PrintTheme.ThemeColor45;
        return PrintTheme;
    }
    #endregion Colors

    /// <summary>
    /// Clears the list first so repeated calls do not duplicate entries. Each entry holds the row
    /// number and a summary of name, M or F (sex 1 gives F), date, time, city and country name.
    /// </summary>
    public static void BuildSetEntries()
    {
        ChartEntries.Clear();
        CityDB.Country country = new CityDB.Country(15026574);
        for (int i = 0; i < ClientDataRows.Count; i++)
        {
            string[] fields = ClientDataRows[i + 1].ToString().Split(',');
            string sex = "M";
            if (Convert.ToInt32(fields[1]) == 1)
            {
                sex = "F";
            }
            ChartEntry entry = new ChartEntry();
            entry.SetIndex((i + 1).ToString());
            entry.SetDetails(fields[0] + "," + sex + "," + fields[2] + "," + fields[3] + "," + fields[4] + "," + country.GetCountryOnCountryCode(fields[7]));
            ChartEntries.Add(entry);
        }
    }

    /// <summary>
    /// If the file exists, starts it with the given arguments. When waitForExit is true, the
    /// calling thread blocks until the process ends. A missing file only shows a message and starts
    /// nothing.
    /// </summary>
    protected internal static void LaunchFile(string path, string arguments, bool waitForExit)
    {
        if (File.Exists(path))
        {
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo(path, arguments);
            process.Start();
            if (waitForExit)
            {
                process.WaitForExit();
            }
        }
        else
        {
            MessageBox.Show("File does not exist");
        }
    }

    /// <summary>
    /// The dash values are WPF stroke dash lengths, measured in multiples of the stroke thickness.
    /// Solid, and any unrecognised style, return an empty collection, which draws a continuous
    /// line.
    /// </summary>
    public static DoubleCollection GetDashPattern(string lineStyle)
    {
        if (lineStyle == "Solid")
            return new DoubleCollection(new double[0]);
        if (lineStyle == "Dash")
            return new DoubleCollection(new double[] { 4d, 3d });
        if (lineStyle == "Dot")
            return new DoubleCollection(new double[] { 1d, 2d });
        if (lineStyle == "DashDot")
            return new DoubleCollection(new double[] { 4d, 2d, 1d, 2d });
        return new DoubleCollection(new double[0]);
    }

    /// <summary>
    /// Left returns the position unchanged. Center subtracts round(length / 2 * 5 - 1) character
    /// widths, so length 4 with width 2 gives 9 * 2 = 18 and length 3 gives round(6.5) = 6, since
    /// Math.Round rounds halves to even. Right uses integer division, (length + 1) / 2 * 7 widths,
    /// so length 4 with width 2 gives 2 * 7 * 2 = 28. Any other alignment returns 0, not the
    /// position.
    /// </summary>
    public static double AlignTextPosition(double position, string alignment, double charWidth, int length)
    {
        double result = 0d;
        if (alignment == "Left")
        {
            result = position;
        }
        if (alignment == "Center")
        {
            result = position - Math.Round(length / 2d * 5d - 1d) * charWidth;
        }
        if (alignment == "Right")
        {
            result = position - (length + 1) / 2 * 7 * charWidth;
        }
        return result;
    }

    #region Text Styles
    /// <summary>
    /// Inverse of GetStyleForIndex. Bold adds 1, italic adds 2 and underline adds 4, giving 0 to 7.
    /// Underline is recognised only when the collection is the very TextDecorations.Underline
    /// instance. An equal but separate collection, or an unlisted weight such as SemiBold, falls
    /// through to 0.
    /// </summary>
    internal static int GetFontStyleIndex(TextAppearance style)
    {
        int index = 0;
        if (style.FontStyleValue == FontStyles.Normal && style.FontWeightValue == FontWeights.Normal && style.TextDecorations.Count == 0)
            index = 0;
        else if (style.FontStyleValue == FontStyles.Normal && style.FontWeightValue == FontWeights.Bold && style.TextDecorations.Count == 0)
            index = 1;
        else if (style.FontStyleValue == FontStyles.Italic && style.FontWeightValue == FontWeights.Normal && style.TextDecorations.Count == 0)
            index = 2;
        else if (style.FontStyleValue == FontStyles.Italic && style.FontWeightValue == FontWeights.Bold && style.TextDecorations.Count == 0)
            index = 3;
        else if (style.FontStyleValue == FontStyles.Normal && style.FontWeightValue == FontWeights.Normal && ReferenceEquals(style.TextDecorations, TextDecorations.Underline))
            index = 4;
        else if (style.FontStyleValue == FontStyles.Normal && style.FontWeightValue == FontWeights.Bold && ReferenceEquals(style.TextDecorations, TextDecorations.Underline))
            index = 5;
        else if (style.FontStyleValue == FontStyles.Italic && style.FontWeightValue == FontWeights.Normal && ReferenceEquals(style.TextDecorations, TextDecorations.Underline))
            index = 6;
        else if (style.FontStyleValue == FontStyles.Italic && style.FontWeightValue == FontWeights.Bold && ReferenceEquals(style.TextDecorations, TextDecorations.Underline))
            index = 7;
        return index;
    }

    /// <summary>
    /// Control has no TextDecorations property, so only family, size, style and weight are applied
    /// here. The TextBox variants add the underline.
    /// </summary>
    internal static void ApplyFontToControl(Control control, FontSpec font)
    {
        control.FontFamily = font.FontFamily;
        control.FontSize = font.FontSize;
        ApplyStyleToControl(control, font.Appearance);
    }

    /// <summary>
    /// Applies the same fields as ApplyFontToControl, then copies the decoration collection itself
    /// onto the text box.
    /// </summary>
    internal static void ApplyFontToTextBox(TextBox textBox, FontSpec font)
    {
        ApplyFontToControl(textBox, font);
        textBox.TextDecorations = font.Appearance.TextDecorations;
    }

    internal static void ApplyStyleToControl(Control control, TextAppearance style)
    {
        control.FontStyle = style.FontStyleValue;
        control.FontWeight = style.FontWeightValue;
    }

    /// <summary>
    /// Copies the decoration collection itself onto the text box. This keeps the reference check in
    /// GetFontStyleIndex working when the style came from GetStyleForIndex.
    /// </summary>
    internal static void ApplyStyleToTextBox(TextBox textBox, TextAppearance style)
    {
        ApplyStyleToControl(textBox, style);
        textBox.TextDecorations = style.TextDecorations;
    }

    /// <summary>
    /// Index 0, and anything outside 1 to 7, gives plain normal text. Styles without underline get
    /// a new empty collection so GetFontStyleIndex's Count check matches. Underlined styles share
    /// the framework's Underline instance.
    /// </summary>
    internal static TextAppearance GetStyleForIndex(int index)
    {
        TextAppearance style = new TextAppearance();
        switch (index)
        {
            case 1:
                style.FontStyleValue = FontStyles.Normal;
                style.FontWeightValue = FontWeights.Bold;
                style.TextDecorations = new TextDecorationCollection();
                break;
            case 2:
                style.FontStyleValue = FontStyles.Italic;
                style.FontWeightValue = FontWeights.Normal;
                style.TextDecorations = new TextDecorationCollection();
                break;
            case 3:
                style.FontStyleValue = FontStyles.Italic;
                style.FontWeightValue = FontWeights.Bold;
                style.TextDecorations = new TextDecorationCollection();
                break;
            case 4:
                style.FontStyleValue = FontStyles.Normal;
                style.FontWeightValue = FontWeights.Normal;
                style.TextDecorations = TextDecorations.Underline;
                break;
            case 5:
                style.FontStyleValue = FontStyles.Normal;
                style.FontWeightValue = FontWeights.Bold;
                style.TextDecorations = TextDecorations.Underline;
                break;
            case 6:
                style.FontStyleValue = FontStyles.Italic;
                style.FontWeightValue = FontWeights.Normal;
                style.TextDecorations = TextDecorations.Underline;
                break;
            case 7:
                style.FontStyleValue = FontStyles.Italic;
                style.FontWeightValue = FontWeights.Bold;
                style.TextDecorations = TextDecorations.Underline;
                break;
            default:
                style.FontStyleValue = FontStyles.Normal;
                style.FontWeightValue = FontWeights.Normal;
                style.TextDecorations = new TextDecorationCollection();
                break;
        }
        return style;
    }

    /// <summary>
    /// The returned style holds the text box's own decoration collection, not a copy.
    /// </summary>
    internal static TextAppearance ReadStyleFromTextBox(TextBox textBox)
    {
        TextAppearance style = new TextAppearance();
        style.TextDecorations = textBox.TextDecorations;
        style.FontStyleValue = textBox.FontStyle;
        style.FontWeightValue = textBox.FontWeight;
        return style;
    }

    internal static TextAppearance CreateTextStyle(FontStyle fontStyle, FontWeight fontWeight, TextDecorationCollection decorations)
    {
        TextAppearance style = new TextAppearance();
        style.TextDecorations = decorations;
        style.FontStyleValue = fontStyle;
        style.FontWeightValue = fontWeight;
        return style;
    }

    internal static FontSpec CreateFontSpec(FontFamily fontFamily, double fontSize, TextAppearance style)
    {
        FontSpec font = new FontSpec();
        font.FontFamily = fontFamily;
        font.FontSize = fontSize;
        font.Appearance = style;
        return font;
    }

    /// <summary>
    /// Paragraph supports TextDecorations directly, so the full font, underline included, is
    /// applied.
    /// </summary>
    internal static void ApplyFontToParagraph(Paragraph paragraph, FontSpec font)
    {
        paragraph.FontFamily = font.FontFamily;
        paragraph.FontSize = font.FontSize;
        paragraph.FontStyle = font.Appearance.FontStyleValue;
        paragraph.FontWeight = font.Appearance.FontWeightValue;
        paragraph.TextDecorations = font.Appearance.TextDecorations;
    }

    /// <summary>
    /// Applies family, size, style and weight as property values across the range. The font's
    /// decorations are not applied to the range.
    /// </summary>
    internal static void ApplyFontToRange(TextRange range, FontSpec font)
    {
        range.ApplyPropertyValue(TextElement.FontFamilyProperty, font.FontFamily);
        range.ApplyPropertyValue(TextElement.FontSizeProperty, font.FontSize);
        range.ApplyPropertyValue(TextElement.FontStyleProperty, font.Appearance.FontStyleValue);
        range.ApplyPropertyValue(TextElement.FontWeightProperty, font.Appearance.FontWeightValue);
    }
    #endregion Text Styles
}
