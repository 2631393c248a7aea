/*
 * Builds the pages of a fixed document for printing from page-design rows held in the LeoMaster
 * database. LoadPageDesigns reads the rows for the current paper name and keeps the "Match Start"
 * rows when layoutMode is 2, or else the "Horo Start" rows. For each kept row it starts a fresh
 * FixedPage, sets margins and a border, and parses the row's semicolon lists. It then hands those
 * lists to ApplyPageItems, which prints the items one by one and commits the page to
 * OutputDocument through AddCurrentPage. The page state lives in the shared fields fixedPage and
 * currentPageContent, and the counters pageCount and itemsPrinted.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Data;
using LeoCalc;

namespace SolvoTix {
    public partial class LeoPrint : System.Windows.Controls.UserControl {

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; null becomes
        /// an empty string, so the query matches on ''.
        /// </summary>
        private static string EscapeSqlText(string value) {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Looks up a page in PageMaster by trying group names in order, stopping at the first
        /// query that returns rows. Flag 0 tries "Eng", "Eng like", "All"; any other Flag tries
        /// "Hnd", "Hnd like", "All". FlagName receives the group name of the last query run, even
        /// when that query also returned no rows, and the returned table is then empty.
        /// </summary>
        private DataTable FindPageMaster(string PageName, int Flag, ref string FlagName) {
            string TableName = "";
            string Sys_Var_Query = "";
            string SafePageName = EscapeSqlText(PageName);
            System.Data.DataTable PageTable = new System.Data.DataTable();
            if (Flag == 0) {
                TableName = "Eng";
                Sys_Var_Query = "Select * from PageMaster where PageName like '" + SafePageName + "' and GroupName like '" + TableName + "'";
                PageTable = new System.Data.DataTable();
                PageTable = DBModule.GetDataTable(Sys_Var_Query, "LeoMaster", true);
                // A later query runs only while every earlier one came back empty, so the first
                // group with rows wins.
                if (PageTable.Rows.Count == 0) {
                    TableName = "Eng like";
                    Sys_Var_Query = "Select * from PageMaster where PageName like '" + SafePageName + "' and GroupName like '" + TableName + "'";
                    PageTable = new System.Data.DataTable();
                    PageTable = DBModule.GetDataTable(Sys_Var_Query, "LeoMaster", true);
                }
                if (PageTable.Rows.Count == 0) {
                    TableName = "All";
                    Sys_Var_Query = "Select * from PageMaster where PageName like '" + SafePageName + "' and GroupName like '" + TableName + "'";
                    PageTable = new System.Data.DataTable();
                    PageTable = DBModule.GetDataTable(Sys_Var_Query, "LeoMaster", true);
                }
            }
            else {
                TableName = "Hnd";
                Sys_Var_Query = "Select * from PageMaster where PageName like '" + SafePageName + "' and GroupName like '" + TableName + "'";
                PageTable = new System.Data.DataTable();
                PageTable = DBModule.GetDataTable(Sys_Var_Query, "LeoMaster", true);
                if (PageTable.Rows.Count == 0) {
                    TableName = "Hnd like";
                    Sys_Var_Query = "Select * from PageMaster where PageName like '" + SafePageName + "' and GroupName like '" + TableName + "'";
                    PageTable = new System.Data.DataTable();
                    PageTable = DBModule.GetDataTable(Sys_Var_Query, "LeoMaster", true);
                }
                if (PageTable.Rows.Count == 0) {
                    TableName = "All";
                    Sys_Var_Query = "Select * from PageMaster where PageName like '" + SafePageName + "' and GroupName like '" + TableName + "'";
                    PageTable = new System.Data.DataTable();
                    PageTable = DBModule.GetDataTable(Sys_Var_Query, "LeoMaster", true);
                }
            }
            // If "Eng" matched on the first query, FlagName is "Eng"; if nothing matched at all,
            // it is "All".
            FlagName = TableName;
            return PageTable;
        }
        /// <summary>
        /// Commits the page built so far. It must run after the page has been filled, because the
        /// FixedPage is attached to its PageContent and added to both Pages and OutputDocument
        /// here.
        /// </summary>
        private void AddCurrentPage() {
            Pages.Add(fixedPage);
            currentPageContent.Child = fixedPage;
            OutputDocument.Pages.Add(currentPageContent);
        }
        /// <summary>
        /// Start Page set up
        /// </summary>
        private void StartPage() {
            // Each call replaces fixedPage and currentPageContent, so the previous page must
            // already have gone through AddCurrentPage or it is lost.
            currentPageContent = new PageContent();
            fixedPage = new FixedPage();
            // set the size using the dimensions of the PageSize object.
            fixedPage.Width = OutputDocument.DocumentPaginator.PageSize.Width;
            fixedPage.Height = OutputDocument.DocumentPaginator.PageSize.Height;
            //Write border
            if (defaultBorder != "None") {
                // The border image is loaded by file name from the install's Borders folder; any
                // value other than "None" is treated as a file name.
                string ImagePath = AppSettings.InstallDirectory + @"\DataBase\Images\Borders\";
                System.Windows.Media.ImageBrush myBrush = new System.Windows.Media.ImageBrush();
                myBrush.ImageSource = new BitmapImage(new System.Uri(ImagePath + defaultBorder));
                myBrush.Stretch = Stretch.Fill;
                myBrush.TileMode = TileMode.None;
                fixedPage.Background = myBrush;
            }
            // Unlike StartAlternatingPage, the standard layout is applied here after the
            // background is set.
            SetupPageLayout();
        }
        /// <summary>
        /// Start Page set up
        /// </summary>
        private void StartPageWithRemaining() {
            currentPageContent = new PageContent();
            fixedPage = new FixedPage();
            // set the size using the dimensions of the PageSize object.
            fixedPage.Width = OutputDocument.DocumentPaginator.PageSize.Width;
            fixedPage.Height = OutputDocument.DocumentPaginator.PageSize.Height;
            // Sets pageCount to the pages still to come; for example, TotalPages 10 with
            // itemsPrinted 3 gives 7.
            pageCount = TotalPages - itemsPrinted;
            //Write border
            if (defaultBorder != "None") {
                string ImagePath = AppSettings.InstallDirectory + @"\DataBase\Images\Borders\";
                System.Windows.Media.ImageBrush myBrush = new System.Windows.Media.ImageBrush();
                myBrush.ImageSource = new BitmapImage(new System.Uri(ImagePath + defaultBorder));
                myBrush.Stretch = Stretch.Fill;
                myBrush.TileMode = TileMode.None;
                fixedPage.Background = myBrush;
            }
            SetupPageLayout();
        }
        /// <summary>
        /// Start Page set up
        /// </summary>
        private void StartAlternatingPage() {
            // Used for design pages; it picks margins from the current pageCount but does not call
            // SetupPageLayout.
            currentPageContent = new PageContent();
            fixedPage = new FixedPage();
            // set the size using the dimensions of the PageSize object.
            fixedPage.Width = OutputDocument.DocumentPaginator.PageSize.Width;
            fixedPage.Height = OutputDocument.DocumentPaginator.PageSize.Height;
            // Even margins apply only to even counts above 1: a count of 2 or 4 is even, while 1,
            // 3 and 0 fall to the odd margins. pageCount is not changed here, so every page
            // started between updates gets the same side.
            if (pageCount > 1 && pageCount % 2 == 0)
                ApplyEvenPageMargins();
            else
                ApplyOddPageMargins();
            //Write border
            if (defaultBorder != "None") {
                string ImagePath = AppSettings.InstallDirectory + @"\DataBase\Images\Borders\";
                System.Windows.Media.ImageBrush myBrush = new System.Windows.Media.ImageBrush();
                myBrush.ImageSource = new BitmapImage(new System.Uri(ImagePath + defaultBorder));
                myBrush.Stretch = Stretch.Fill;
                myBrush.TileMode = TileMode.None;
                fixedPage.Background = myBrush;
            }
        }
        /// <summary>
        /// Start Matching Horo
        /// </summary>
        private void LoadPageDesigns() {
            // Prints the start pages for the current paper, one page per matching design row, and
            // increments itemsPrinted for each page added.
            string[] Se = null;
            string[] Ss = null;
            string[] Sv = null;
            string[] StrB = null;
            string Start_Border = "";
            DataRow[] MatchRec;
            // The DESC order from SQL does not decide the print order, because each Select below
            // re-sorts its rows by PageType ascending.
            string ChartPageSQL = "Select * from [PageDesign_SetUpMaster] where PaperName='" + EscapeSqlText(paperName) + "' order by PageType DESC";
            System.Data.DataTable PageMaster = new System.Data.DataTable();
            PageMaster = DBModule.GetDataTable(ChartPageSQL, "LeoMaster", true);
            if (PageMaster.Rows.Count > 0) {
                MatchRec = PageMaster.Select("PageType like 'Match Start%'", "PageType ASC");
                // Match pages are printed only in layoutMode 2; in any other mode the match rows
                // are passed over and the horoscope rows are used.
                if (MatchRec.Length > 0 && layoutMode == 2) {
                    for (int cn1 = 0; cn1 < MatchRec.Length; cn1++) {
                        StartAlternatingPage();
                        // PageSize must hold at least seven numbers; index 0 is not read, and 1 to
                        // 6 fill the width, height, left padding and top, right and bottom
                        // margins. A non-numeric entry or a shorter list throws, and parsing
                        // follows the current culture.
                        double[] dblSizes = ((((MatchRec[cn1]["PageSize"].ToString()).Split(';')).Select(piter => Convert.ToDouble(piter))).ToArray());
                        altDesignWidth = Convert.ToDouble(dblSizes[1]);
                        altDesignHeight = Convert.ToDouble(dblSizes[2]);
                        leftPadding = Convert.ToDouble(dblSizes[3]);
                        marginTop = Convert.ToDouble(dblSizes[4]);
                        marginRight = Convert.ToDouble(dblSizes[5]);
                        marginBottom = Convert.ToDouble(dblSizes[6]);
                        Se = (MatchRec[cn1]["Location"].ToString()).Split(';');
                        Ss = (MatchRec[cn1]["Sizes"].ToString()).Split(';');
                        Sv = (MatchRec[cn1]["Value"].ToString()).Split(';');
                        // Border holds the start border first and then optional values.
                        // borderValue keeps the last non-empty one, so "Default;;Gold" gives
                        // Start_Border "Default" and borderValue "Gold".
                        StrB = (MatchRec[cn1]["Border"].ToString()).Split(';');
                        Start_Border = StrB[0];
                        borderValue = "";
                        if (StrB.Length > 1) {
                            for (int cn2 = 1; cn2 < StrB.Length; cn2++) {
                                if (StrB[cn2] != "") borderValue = StrB[cn2];
                            }
                        }
                        ApplyPageItems(Se, Ss, Sv, Start_Border);
                        AddCurrentPage();
                        itemsPrinted++;
                    }
                    // Returning here keeps the horoscope start pages from being printed after the
                    // match pages.
                    return;
                }
                MatchRec = PageMaster.Select("PageType like 'Horo Start%'", "PageType ASC");
                if (MatchRec.Length > 0) {
                    for (int cn1 = 0; cn1 < MatchRec.Length; cn1++) {
                        StartAlternatingPage();
                        double[] dblSizes = ((((MatchRec[cn1]["PageSize"].ToString()).Split(';')).Select(piter => Convert.ToDouble(piter))).ToArray());
                        altDesignWidth = Convert.ToDouble(dblSizes[1]);
                        altDesignHeight = Convert.ToDouble(dblSizes[2]);
                        leftPadding = Convert.ToDouble(dblSizes[3]);
                        marginTop = Convert.ToDouble(dblSizes[4]);
                        marginRight = Convert.ToDouble(dblSizes[5]);
                        marginBottom = Convert.ToDouble(dblSizes[6]);
                        Se = (MatchRec[cn1]["Location"].ToString()).Split(';');
                        Ss = (MatchRec[cn1]["Sizes"].ToString()).Split(';');
                        Sv = (MatchRec[cn1]["Value"].ToString()).Split(';');
                        StrB = (MatchRec[cn1]["Border"].ToString()).Split(';');
                        Start_Border = StrB[0];
                        borderValue = "";
                        if (StrB.Length > 1) {
                            for (int cn2 = 1; cn2 < StrB.Length; cn2++) {
                                if (StrB[cn2] != "") borderValue = StrB[cn2];
                            }
                        }
                        ApplyPageItems(Se, Ss, Sv, Start_Border);
                        AddCurrentPage();
                        itemsPrinted++;
                    }
                }
            }
        }
        /// <summary>
        /// Print page items
        /// </summary>
        private string[] ApplyPageItems(string[] Se, string[] Ss, string[] Sv, string Start_Border) {
            // In mode 3, InitReq is set if the date, the time to the second, latitude, longitude,
            // zone or TCor of activeSet differs from ChartSettings. The first difference found
            // ends the comparison chain.
            if (activeMode == 3) {
                activeSet.InitReq = false;
                if (activeSet.DOB.Year != ChartSettings.DOB.Year || activeSet.DOB.Month != ChartSettings.DOB.Month || activeSet.DOB.Day != ChartSettings.DOB.Day) {
                    activeSet.InitReq = true;
                }
                else if (activeSet.TOB.Hour != ChartSettings.TOB.Hour || activeSet.TOB.Minute != ChartSettings.TOB.Minute || activeSet.TOB.Second != ChartSettings.TOB.Second) {
                    activeSet.InitReq = true;
                }
                else if (activeSet.Latitude.Deg != ChartSettings.Latitude.Deg || activeSet.Latitude.Min != ChartSettings.Latitude.Min || activeSet.Latitude.Sec != ChartSettings.Latitude.Sec || activeSet.Latitude.Direction != ChartSettings.Latitude.Direction) {
                    activeSet.InitReq = true;
                }
                else if (activeSet.Longitude.Deg != ChartSettings.Longitude.Deg || activeSet.Longitude.Min != ChartSettings.Longitude.Min || activeSet.Longitude.Sec != ChartSettings.Longitude.Sec || activeSet.Longitude.Direction != ChartSettings.Longitude.Direction) {
                    activeSet.InitReq = true;
                }
                else if (activeSet.Zone.Deg != ChartSettings.Zone.Deg || activeSet.Zone.Min != ChartSettings.Zone.Min || activeSet.Zone.Sec != ChartSettings.Zone.Sec || activeSet.Zone.Direction != ChartSettings.Zone.Direction) {
                    activeSet.InitReq = true;
                }
                else if (activeSet.TCor != ChartSettings.TCor) {
                    activeSet.InitReq = true;
                }
                // When any input differs, the three Copy calls run with ChartSettings, and
                // activeSet is published to GlobalFunction.VarshPhalSet only if that is still
                // null.
                if (activeSet.InitReq) {
                    activeSet.CopyInputVars(ref ChartSettings);
                    activeSet.CopyAstroOptions(ref ChartSettings);
                    activeSet.CopyCalculations(ref ChartSettings);
                    if (GlobalFunction.VarshPhalSet == null) {
                        GlobalFunction.VarshPhalSet = activeSet;
                    }
                }
            }
            // A named border replaces the page background for this page. "None" only clears
            // borderName and leaves whatever background StartAlternatingPage already set.
            if (Start_Border != "None" && Start_Border != "Default") {
                string ImagePath = AppSettings.InstallDirectory + @"\DataBase\Images\Borders\";
                System.Windows.Media.ImageBrush myBrush = new System.Windows.Media.ImageBrush();
                myBrush.ImageSource = new BitmapImage(new System.Uri(ImagePath + Start_Border));
                myBrush.Stretch = Stretch.Fill;
                myBrush.TileMode = TileMode.None;
                fixedPage.Background = myBrush;
                borderName =Start_Border;
            }
            else if (Start_Border == "None") {
                borderName = "";
            }
            else if (Start_Border == "Default") {
                // "Default" keeps the background from StartAlternatingPage and records
                // defaultBorder as the border name.
                borderName = defaultBorder;
            }
            //============ Border Change End ============
            headingOffsetX = 0; headingOffsetY = 0;
            // Se, Ss and Sv are parallel: entry i of Location, Sizes and Value describe one item,
            // so Se and Ss must be at least as long as Sv.
            string[] st = null;
            // headingOffsetX and headingOffsetY were reset before this loop, so a MoveHeading
            // entry affects every later item in the same page, not just the next one.
            for(int i = 0; i < Sv.Length; i++){
                bodyRepeat = 0;
                // For Image and Text items, the first comma field gives the name and an optional
                // bracketed index, and the second field gives valueIndex. For example,
                // "Image[3],5" sets itemName "Image", bracketIndex 3 and valueIndex 5.
                if (Sv[i].Split(',')[0].StartsWith("Image") || Sv[i].Split(',')[0].StartsWith("Text")) {
                    if (Sv[i].Split(',')[0].Contains("[")) {
                        st = Sv[i].Split(',')[0].Split('[');
                        itemName = st[0];
                        // This assumes the bracket is the last character of the field; "Text[12]"
                        // yields "12]", trimmed to "12".
                        bracketIndex = Convert.ToInt32(st[1].Substring(0, st[1].Length - 1));
                    }
                    else {
                        itemName = Sv[i].Split(',')[0];
                        bracketIndex = 0;
                    }
                    // An Image or Text entry without a second comma field throws here.
                    valueIndex = Convert.ToInt32(Sv[i].Split(',')[1]);
                }
                // Any bracketed first field, not only Image or Text, sets bodyRepeat and rewrites
                // the entry without the bracket. For example, "Table[4],a,b" becomes "Table,a,b"
                // with bodyRepeat 4.
                if (Sv[i].Split(',')[0].Contains("[")) {
                    st = Sv[i].Split(',')[0].Split('[');
                    String Ts = "";
                    string[] Vs = Sv[i].Split(',');
                    Vs[0] = st[0];
                    bodyRepeat = Convert.ToInt32(st[1].Substring(0, st[1].Length - 1));
                    for (int j = 0; j < Vs.Length; j++) {
                        Ts = Ts + Vs[j] + ",";
                    }
                    Ts = Ts.Substring(0, Ts.Length - 1);
                    // The rewrite goes into the caller's array itself, so Sv no longer holds the
                    // bracket after this method returns.
                    Sv[i] = Ts;
                }
                // MoveHeading reads its x and y offsets from the Location entry, not from the
                // value list.
                if (Sv[i].Split(',')[0].StartsWith("MoveHeading")) {
                    string[] Li = Se[i].Split(',');
                    headingOffsetX = Convert.ToDouble(Li[0]);
                    headingOffsetY = Convert.ToDouble(Li[1]);
                }
                // MoveHeading entries are never printed; every other entry is printed with its
                // location and size, using the fields set above.
                if (!(Sv[i].Split(',')[0].StartsWith("MoveHeading"))) {
                    PrintItem(Sv[i], Se[i], Ss[i]);
                }
            }
            // Returns the split of the last bracketed first field seen, or null if no entry had a
            // bracket.
            return st;
        }
    }
}
