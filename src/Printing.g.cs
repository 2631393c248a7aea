#pragma warning disable 1591

namespace SolvoTix {
    
    
    public sealed partial class LeoPrint : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {

        public void SetCopyCount(int e) {
            this.copyCount = e;
        }

        public void SetPagesPerSheet(int e) {
            this.pagesPerSheet = e;
        }

        public void SetTitle(string e) {
            this.titleText = e;
        }

        public void SetTemplateBytes(byte[] e) {
            this.templateBytes = e;
        }

        public void SetBackgroundBytes(byte[] e) {
            this.backgroundBytes = e;
        }

        public void SetChartSettings(LeoCalc.SetClass e) {
            // The yearly pages run from the birthday in the set's prediction year (28 February
            // for a 29 February birth outside leap years).
            this.ChartSettings = e;
            this.birthDay = System.Math.Min(e.DOB.Day, System.DateTime.DaysInMonth(e.OptPredictionYear, e.DOB.Month));
            this.birthMonth = e.DOB.Month;
            this.birthYear = e.OptPredictionYear;
            this.BaseYear = e.OptPredictionYear;
        }

        public void SetMuhurtaInput(LeoCalc.SetClass e, string @as) {
            // The search starts at the set's date and place; the stored input is
            // "category#subcategory#last date". The wedding's bride and groom are the order's
            // female and male persons.
            this.inputSet = e;
            this.birthDate = e.DOB;
            this.CategoryIndex = System.Convert.ToByte(@as.Split('#')[0]);
            this.SubIndex = System.Convert.ToInt32(@as.Split('#')[1]);
            this.primaryNameKey = LeoCalc.GlobalFunction.FemaleSet.Name;
            this.secondaryNameKey = LeoCalc.GlobalFunction.MaleSet.Name;
            this.maleRasiIndex = MoonSignIndex(LeoCalc.GlobalFunction.MaleSet);
            this.femaleRasiIndex = MoonSignIndex(LeoCalc.GlobalFunction.FemaleSet);
        }

        // The 0-based Moon sign of a person, calculated on a copy of the set; -1 when the order
        // has no such person.
        private static int MoonSignIndex(LeoCalc.SetClass person) {
            if (person.Name == null) {
                return -1;
            }
            LeoCalc.GlobalFunction.ActiveSet = new LeoCalc.SetClass();
            LeoCalc.GlobalFunction.ActiveSet.CopyInputVars(ref person);
            new LeoCalc.Astronomy().SetAstroData();
            return LeoCalc.GlobalFunction.ActiveSet.Rasi[2] - 1;
        }

        private void ComputeScaledLayout(double e, double @as) {
            this.widthScale = (this.canvasWidth / this.designWidth);
            this.heightScale = (this.canvasHeight / this.designHeight);
            this.ScaleFactor = ((e * this.widthScale) / this.unitX);
            this.MaxScale = ((@as * this.heightScale) / this.unitY);
        }

        private void ComputeScaledLayoutFixedHeight(double e, double @as) {
            this.widthScale = (this.canvasWidth / this.designWidth);
            this.heightScale = (this.canvasHeight / this.designHeight);
            this.ScaleFactor = ((e * this.widthScale) / this.unitX);
            this.MaxScale = this.heightScale;
        }

        private void ComputeAltScaledLayout(double e, double @as) {
            this.widthScale = (this.altCanvasWidth / this.altDesignWidth);
            this.heightScale = (this.altCanvasHeight / this.altDesignHeight);
            this.ScaleFactor = ((e * this.widthScale) / this.altUnitX);
            this.MaxScale = ((@as * this.heightScale) / this.altUnitY);
        }

        private void ComputeAltScaledLayoutFixedHeight(double e, double @as) {
            this.widthScale = (this.altCanvasWidth / this.altDesignWidth);
            this.heightScale = (this.altCanvasHeight / this.altDesignHeight);
            this.ScaleFactor = ((e * this.widthScale) / this.altUnitX);
            this.MaxScale = this.heightScale;
        }

        private double ToPageX(double e) {
            return ((e * this.widthScale) 
                        + this.leftOffset);
        }

        private double ToPageY(double e) {
            return ((e * this.heightScale) 
                        + this.topOffset + this.headerOffset + this.footerOffset);
        }

        private double PaddedX(double e) {
            return ((e + this.leftPadding) 
                        * this.widthScale);
        }

        private double PaddedY(double e) {
            return ((e + this.marginTop) 
                        * this.heightScale);
        }

        private double ToDeviceX(double e) {
            return ((e * this.widthScale) 
                        + this.leftOffset);
        }

        private double ToDeviceY(double e) {
            return ((e * this.heightScale) 
                        + this.topOffset);
        }

        private void ComputeLayoutWith45(double e, double @as) {
            this.widthScale = (this.canvasWidth / this.designWidth);
            this.heightScale = (this.canvasHeight / this.designHeight);
            this.ScaleFactor = ((e * this.widthScale) / this.designWidth);
            this.MaxScale = ((@as * this.heightScale) / 45);
        }

        private void ComputeLayoutWith22(double e, double @as) {
            this.widthScale = (this.canvasWidth / this.designWidth);
            this.heightScale = (this.canvasHeight / this.designHeight);
            this.ScaleFactor = ((e * this.widthScale) / this.designWidth);
            this.MaxScale = ((@as * this.heightScale) / 22);
        }

        public void SetModelName(string e) {
            this.chartTitle = e;
            this.LoadModelSettings();
        }

        private void LoadModelSettings() {
            AppSettings.WebTheme = AppSettings.BuildColorTheme(this.chartTitle);
        }

        public void SetConfigName(string e) {
            this.chartSubtitle = e;
            this.LoadConfig();
        }

        private void LoadConfig() {
            AppSettings.FontSchemeName = this.chartSubtitle;
            AppSettings.LoadFontScheme();
            this.Fonts = AppSettings.BuildThemeFonts();
            this.baseBodySize = ((int)(this.Fonts.ThemeFontSize11));
            this.BaseNoteSize = ((int)(this.Fonts.ThemeFontSize04));
            this.ValueSize = ((int)(this.Fonts.ThemeFontSize09));
            this.BaseBodyFontSize = ((int)(this.Fonts.ThemeFontSize05));
            this.BaseHeaderFontSize = ((int)(this.Fonts.ThemeFontSize08));
            this.baseTitleSize = ((int)(this.Fonts.ThemeFontSize06));
            this.moonNakshatra = ((int)(this.Fonts.ThemeFontSize22));
            this.valueBaseSize = ((int)(this.Fonts.ThemeFontSize21));
            this.nakshatraLordCode = ((int)(this.Fonts.ThemeFontSize12));
            this.BaseFontSize = ((int)(this.Fonts.ThemeFontSize01));
            this.chartSizeBase = ((int)(this.Fonts.ThemeFontSize13));
            this.labelBaseSize = ((int)(this.Fonts.ThemeFontSize03));
            this.tithiLordCode = ((int)(this.Fonts.ThemeFontSize02));
            this.karanLordCode = ((int)(this.Fonts.ThemeFontSize07));
        }

        private System.Windows.FontStyle GetFontStyle(TextAppearance e) {
            return e.FontStyleValue;
        }

        private System.Windows.FontWeight GetFontWeight(TextAppearance e) {
            return e.FontWeightValue;
        }

        public void SetHeaderText(string e) {
            this.defaultBorder = e;
        }

        public void SetFooterText2(string e) {
            this.footerText2 = e;
        }

        public void PrintWithDialog() {
            System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();
            pd.PrintDocument(this.OutputDocument.DocumentPaginator, "Printting");
        }

        public void PrintPages() {
            try {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                System.Collections.ArrayList arraylist1 = new System.Collections.ArrayList();
                System.Collections.ArrayList pgoArraylist = new System.Collections.ArrayList();
                int startNo = 1;
                int endNo = 1;
                System.Printing.PrintTicket printTicket = new System.Printing.PrintTicket();
                printTicket.CopyCount = ((System.Nullable<int>)(1));
                printTicket.Duplexing = ((System.Nullable<System.Printing.Duplexing>)(System.Printing.Duplexing.OneSided));
                printTicket.PagesPerSheet = ((System.Nullable<int>)(1));
                if ((this.BaseOffset == 0)) {
                    printTicket.PageOrientation = ((System.Nullable<System.Printing.PageOrientation>)(System.Printing.PageOrientation.Portrait));
                }
                else {
                    printTicket.PageOrientation = ((System.Nullable<System.Printing.PageOrientation>)(System.Printing.PageOrientation.Landscape));
                }
                printTicket.PageMediaSize = new System.Printing.PageMediaSize(System.Printing.PageMediaSizeName.ISOA4);
                printTicket.PageMediaType = ((System.Nullable<System.Printing.PageMediaType>)(System.Printing.PageMediaType.Unknown));
                printTicket.PageResolution = new System.Printing.PageResolution(System.Printing.PageQualitativeResolution.Normal);
                System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();
                if ((AppSettings.PrinterName == "")) {
                    AppSettings.PrinterName = pd.PrintQueue.FullName;
                }
                if (((AppSettings.PrinterName != null) 
                            && (AppSettings.PrinterName != ""))) {
                    System.Printing.PrintQueue pq = new System.Printing.PrintQueue(new System.Printing.PrintServer(), AppSettings.PrinterName);
                    pd.PrintQueue = pq;
                }
                System.Windows.Documents.DocumentPaginator paginator = this.OutputDocument.DocumentPaginator;
                if (((AppSettings.PrintOption == 0) 
                            || (AppSettings.PrintOption == 2))) {
                    if ((AppSettings.PrintOption == 2)) {
                        printTicket.Duplexing = ((System.Nullable<System.Printing.Duplexing>)(System.Printing.Duplexing.TwoSidedShortEdge));
                    }
                    if ((AppSettings.LabelTextA == "")) {
                        pd.PageRangeSelection = System.Windows.Controls.PageRangeSelection.AllPages;
                        pd.UserPageRangeEnabled = false;
                        pd.PrintQueue.UserPrintTicket = printTicket;
                        pd.PrintTicket = printTicket;
                        pd.PrintDocument(paginator, "Printing");
                    }
                    else {
                        this.pageRanges = new string[0];
                        pd.UserPageRangeEnabled = true;
                        pd.PageRangeSelection = System.Windows.Controls.PageRangeSelection.UserPages;
                        pd.PrintQueue.UserPrintTicket = printTicket;
                        pd.PrintTicket = printTicket;
                        this.pageRanges = AppSettings.LabelTextA.Split(new char[] {
                                    ','});
                        for (int id = 0; (id < this.pageRanges.Length); id = (id + 1)) {
                            string[] prn = this.pageRanges[id].Split(new char[] {
                                        '-'});
                            startNo = System.Convert.ToInt32(prn[0]);
                            endNo = System.Convert.ToInt32(prn[0]);
                            if ((prn.Length > 1)) {
                                if ((prn[1] != "")) {
                                    endNo = System.Convert.ToInt32(prn[1]);
                                }
                                else {
                                    endNo = this.pageCount;
                                }
                            }
                            pd.PageRange = new System.Windows.Controls.PageRange(startNo, endNo);
                            paginator = new RangePaginator(this.OutputDocument.DocumentPaginator, pd.PageRange);
                            pd.PrintDocument(paginator, "Printing");
                        }
                    }
                }
                else if ((AppSettings.PrintOption == 1)) {
                    this.pageRanges = new string[0];
                    pd.UserPageRangeEnabled = true;
                    pd.PageRangeSelection = System.Windows.Controls.PageRangeSelection.UserPages;
                    pd.PrintQueue.UserPrintTicket = printTicket;
                    pd.PrintTicket = printTicket;
                    if ((AppSettings.PrintOption == 1)) {
                        if ((AppSettings.LabelTextA != "")) {
                            this.pageRanges = AppSettings.LabelTextA.Split(new char[] {
                                        ','});
                        }
                        if ((this.pageRanges.Length == 0)) {
                            for (int id = 1; (id <= this.pageCount); id = (id + 2)) {
                                startNo = id;
                                endNo = id;
                                pd.PageRange = new System.Windows.Controls.PageRange(startNo, endNo);
                                paginator = new RangePaginator(this.OutputDocument.DocumentPaginator, pd.PageRange);
                                pd.PrintDocument(paginator, "Printing");
                            }
                            System.Windows.MessageBox.Show(("Please revert pages for back side printing" + ".."));
                            for (int id = 2; (id <= this.pageCount); id = (id + 2)) {
                                startNo = id;
                                endNo = id;
                                pd.PageRange = new System.Windows.Controls.PageRange(startNo, endNo);
                                paginator = new RangePaginator(this.OutputDocument.DocumentPaginator, pd.PageRange);
                                pd.PrintDocument(paginator, "Printing");
                            }
                        }
                        else {
                            for (int id = 0; (id < this.pageRanges.Length); id = (id + 1)) {
                                string[] prn = this.pageRanges[id].Split(new char[] {
                                            '-'});
                                if (((System.Convert.ToInt32(prn[0]) % 2) 
                                            == 0)) {
                                    pgoArraylist.Add(System.Convert.ToInt32(prn[0]));
                                }
                                else {
                                    arraylist1.Add(System.Convert.ToInt32(prn[0]));
                                }
                                if ((prn.Length > 1)) {
                                    if ((prn[1] != "")) {
                                        for (int id1 = (System.Convert.ToInt32(prn[0]) + 1); (id1 <= System.Convert.ToInt32(prn[1])); id1 = (id1 + 1)) {
                                            if (((id1 % 2) 
                                                        == 0)) {
                                                pgoArraylist.Add(id1);
                                            }
                                            else {
                                                arraylist1.Add(id1);
                                            }
                                        }
                                    }
                                    else {
                                        for (int id1 = (System.Convert.ToInt32(prn[0]) + 1); (id1 <= this.pageCount); id1 = (id1 + 1)) {
                                            if (((id1 % 2) 
                                                        == 0)) {
                                                pgoArraylist.Add(id1);
                                            }
                                            else {
                                                arraylist1.Add(id1);
                                            }
                                        }
                                    }
                                }
                            }
                            for (int id = 0; (id < arraylist1.Count); id = (id + 1)) {
                                startNo = System.Convert.ToInt32(arraylist1[id]);
                                endNo = System.Convert.ToInt32(arraylist1[id]);
                                pd.PageRange = new System.Windows.Controls.PageRange(startNo, endNo);
                                paginator = new RangePaginator(this.OutputDocument.DocumentPaginator, pd.PageRange);
                                pd.PrintDocument(paginator, "Printing");
                            }
                            System.Windows.MessageBox.Show(("Please revert pages for back side print" +
                                    "ing.."));
                            for (int id = 0; (id < pgoArraylist.Count); id = (id + 1)) {
                                startNo = System.Convert.ToInt32(pgoArraylist[id]);
                                endNo = System.Convert.ToInt32(pgoArraylist[id]);
                                pd.PageRange = new System.Windows.Controls.PageRange(startNo, endNo);
                                paginator = new RangePaginator(this.OutputDocument.DocumentPaginator, pd.PageRange);
                                pd.PrintDocument(paginator, "Printing");
                            }
                        }
                    }
                }
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
            catch (System.Exception ex) {
                this.Cursor = System.Windows.Input.Cursors.Arrow;
                System.Windows.MessageBox.Show(((ex.Message 
                                + ("\r\nPlease update your OS to Service Pack 3 and Kindly check that "
                                + "your printer drivers are properly installed.."))));
                System.Windows.Input.Mouse.OverrideCursor = null;
                System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();
                System.Nullable<bool> p = pd.ShowDialog();
                if ((p.GetValueOrDefault() && p.HasValue)) {
                    pd.PrintDocument(this.OutputDocument.DocumentPaginator, "Printting");
                }
            }
        }

        private void PrintTwoSidedSheets(int pageCount) {
            System.Printing.PrintTicket printTicket = new System.Printing.PrintTicket();
            printTicket.CopyCount = ((System.Nullable<int>)(1));
            printTicket.Duplexing = ((System.Nullable<System.Printing.Duplexing>)(System.Printing.Duplexing.OneSided));
            printTicket.PagesPerSheet = ((System.Nullable<int>)(2));
            printTicket.PageOrientation = ((System.Nullable<System.Printing.PageOrientation>)(System.Printing.PageOrientation.Portrait));
            printTicket.PageMediaSize = new System.Printing.PageMediaSize(System.Printing.PageMediaSizeName.ISOA4);
            printTicket.PageMediaSize = new System.Printing.PageMediaSize(400, 600);
            printTicket.PageMediaType = ((System.Nullable<System.Printing.PageMediaType>)(System.Printing.PageMediaType.Unknown));
            printTicket.PageResolution = new System.Printing.PageResolution(System.Printing.PageQualitativeResolution.Normal);
            System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();
            pd.UserPageRangeEnabled = true;
            pd.PageRangeSelection = System.Windows.Controls.PageRangeSelection.UserPages;
            pd.PrintQueue.UserPrintTicket = printTicket;
            pd.PrintTicket = printTicket;
            if (((AppSettings.PrinterName != null) 
                        && (AppSettings.PrinterName != ""))) {
                System.Printing.PrintQueue pq = new System.Printing.PrintQueue(new System.Printing.PrintServer(), AppSettings.PrinterName);
                pd.PrintQueue = pq;
            }
            System.Windows.Documents.DocumentPaginator paginator = this.OutputDocument.DocumentPaginator;
            int startNo = 1;
            int endNo = (pageCount / 2);
            pd.PageRange = new System.Windows.Controls.PageRange(startNo, endNo);
            paginator = new RangePaginator(this.OutputDocument.DocumentPaginator, pd.PageRange);
            pd.PrintDocument(paginator, "Printing");
            System.Windows.MessageBox.Show(("Please revert pages for back side printing" + ".."));
            startNo = ((pageCount / 2) 
                        + 1);
            endNo = pageCount;
            pd.PageRange = new System.Windows.Controls.PageRange(startNo, endNo);
            paginator = new RangePaginator(this.OutputDocument.DocumentPaginator, pd.PageRange);
            pd.PrintDocument(paginator, "Printing");
        }

        private void OnExportClick(object sender, System.Windows.RoutedEventArgs e) {
            try {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                string Model1 = this.predictionText;
                string[] Modelstr;
                Modelstr = Model1.Split(new char[] {
                            ','});
                string Modelname = "";
                string Valueofpage = "";
                string[] PageHead;
                System.Data.DataTable objTable = new System.Data.DataTable();
                string str;
                str = "";
                string names;
                names = "";
                System.Text.StringBuilder fname = new System.Text.StringBuilder();
                for (int index = 0; (index < Modelstr.Length); index = (index + 1)) {
                    string modelKey = Modelstr[index].Replace("'", "''");
                    Modelname = ("Select [value] from ModelMaster where ModelName like \'" 
                                + (modelKey + "\'"));
                    Valueofpage = LeoCalc.DBModule.GetExecuteScalar(Modelname, "LeoMaster", true).ToString();
                    PageHead = Valueofpage.Split(new char[] {
                                ';'});
                    byte packageno;
                    Modelname = ("Select [PackageNo] from ModelMaster where ModelName like \'" 
                                + (modelKey + "\'"));
                    packageno = System.Convert.ToByte(LeoCalc.DBModule.GetExecuteScalar(Modelname, "LeoMaster", true));
                    for (int jj = 0; (jj < PageHead.Length); jj = (jj + 1)) {
                        this.monthOffset = 0;
                        if (PageHead[jj].Contains("[")) {
                            string[] xpage = PageHead[jj].Split(new char[] {
                                        '['});
                            PageHead[jj] = xpage[0];
                            this.monthOffset = System.Convert.ToInt32(System.Convert.ToInt32(xpage[1].Substring(0, (xpage[1].Length - 1))));
                        }
                        names = PageHead[jj];
                        string pageKey = PageHead[jj].Replace("'", "''");
                        if ((((this.LayoutMode == 0) 
                                    || ((this.LayoutMode == 4) 
                                    || ((this.LayoutMode == 5) 
                                    || (this.LayoutMode == 11)))))) {
                            str = "Eng";
                            Modelname = ((("Select * from PageMaster where PageName like \'" 
                                            + (pageKey + ("\' and GroupName like \'" + str)))
                                         + "\'"));
                            objTable = new System.Data.DataTable();
                            objTable = LeoCalc.DBModule.GetDataTable(Modelname, "LeoMaster", true);
                            if ((objTable.Rows.Count == 0)) {
                                str = "Eng like";
                                Modelname = ((("Select * from PageMaster where PageName like \'" 
                                                + (pageKey + ("\' and GroupName like \'" + str)))
                                             + "\'"));
                                objTable = new System.Data.DataTable();
                                objTable = LeoCalc.DBModule.GetDataTable(Modelname, "LeoMaster", true);
                            }
                            if ((objTable.Rows.Count == 0)) {
                                str = "All";
                                Modelname = ((("Select * from PageMaster where PageName like \'" 
                                                + (pageKey + ("\' and GroupName like \'" + str)))
                                             + "\'"));
                                objTable = new System.Data.DataTable();
                                objTable = LeoCalc.DBModule.GetDataTable(Modelname, "LeoMaster", true);
                            }
                        }
                        else {
                            if ((((this.LayoutMode == 1) 
                                        || ((this.LayoutMode == 2) 
                                        || ((this.LayoutMode == 3) 
                                        || ((this.LayoutMode == 8) 
                                        || ((this.LayoutMode == 9) 
                                        || ((this.LayoutMode == 7) 
                                        || (this.LayoutMode == 10))))))))) {
                                str = "Hnd";
                                Modelname = ((("Select * from PageMaster where PageName like \'" 
                                                + (pageKey + ("\' and GroupName like \'" + str)))
                                             + "\'"));
                                objTable = new System.Data.DataTable();
                                objTable = LeoCalc.DBModule.GetDataTable(Modelname, "LeoMaster", true);
                                if ((objTable.Rows.Count == 0)) {
                                    str = "Hnd like";
                                    Modelname = ((("Select * from PageMaster where PageName like \'" 
                                                    + (pageKey + ("\' and GroupName like \'" + str)))
                                                 + "\'"));
                                    objTable = new System.Data.DataTable();
                                    objTable = LeoCalc.DBModule.GetDataTable(Modelname, "LeoMaster", true);
                                }
                                if ((objTable.Rows.Count == 0)) {
                                    str = "All";
                                    Modelname = ((("Select * from PageMaster where PageName like \'" 
                                                    + (pageKey + ("\' and GroupName like \'" + str)))
                                                 + "\'"));
                                    objTable = new System.Data.DataTable();
                                    objTable = LeoCalc.DBModule.GetDataTable(Modelname, "LeoMaster", true);
                                }
                            }
                        }
                        Modelname = (("Select Location,Sizes,Value,PackageNo,PageSize,PageHeader,PageFoo"
                                         + ("ter from PageMaster where PageName like \'" 
                                         + (pageKey + ("\' and GroupName like \'" + str))))
                                     + "\'");
                        objTable = new System.Data.DataTable();
                        objTable = LeoCalc.DBModule.GetDataTable(Modelname, "LeoMaster", true);
                        if ((objTable.Rows.Count > 0)) {
                            string pvalue;
                            pvalue = objTable.Rows[0]["Value"].ToString();
                            string[] pvalueStr;
                            pvalueStr = pvalue.Split(new char[] {
                                        ';'});
                            string Mno;
                            Mno = objTable.Rows[0]["PackageNo"].ToString();
                            for (int NII = 0; (NII < this.packageNumbers.Length); NII = (NII + 1)) {
                                if ((this.packageNumbers[NII] == Mno)) {
                                    this.activeMode = AppSettings.ChartTokenSequence[NII];
                                }
                            }
                            for (int i = 0; (i < pvalueStr.Length); i = (i + 1)) {
                                LeoCalc.GlobalFunction.ActiveSet = null;
                                LeoCalc.GlobalFunction.ActiveSet = this.ChartSettings;
                                string[] cValue = pvalueStr[i].Split(new char[] {
                                            ','});
                                switch (cValue[0]) {
                                            case "MoonReport":
                                                this.AppendMoonReport(ref fname);
                                                break;
                                            case "PanchangReport":
                                                this.AppendPanchangReport(ref fname);
                                                break;
                                            case "RahuKaalReport":
                                                this.AppendRahuKaalReport(ref fname);
                                                break;
                                            case "AscendantReport":
                                                this.AppendAscendingEndingReport(ref fname);
                                                break;
                                            case "Panchang1Report":
                                                this.BuildPanchangReport(ref fname);
                                                break;
                                            case "Panchang2Report":
                                                this.BuildPanchangReportExtended(ref fname);
                                                break;
                                            case "EphemeriesReport":
                                                this.BuildEphemerisReport(ref fname);
                                                break;
                                            case "NakSubLordReport":
                                                this.AppendPanchangReport2(ref fname);
                                                break;
                                            case "MuhurtaReport":
                                                this.AppendMuhurtaTimes(ref fname);
                                                break;
                                            case "MuReport0":
                                                this.AppendMuhurtaDayTimes(ref fname);
                                                break;
                                            case "MuReport1":
                                                this.AppendMuhurtaDayAndTime(ref fname);
                                                break;
                                            case "MuReport2":
                                                this.AppendVivahMuhurta(ref fname);
                                                break;
                                            case "MuReport3":
                                                this.WriteFullReport(ref fname);
                                                break;
                                            case "MuReport4":
                                                this.WriteCompactReport(ref fname);
                                                break;
                                            case "MuMaleFemaleReport":
                                                this.AppendAstroSexReport(ref fname);
                                                break;
                                            case "Bhadra_FS":
                                                this.BuildYogaReport(ref fname);
                                                break;
                                            default:
                                                break;
                                        }
                                LeoCalc.GlobalFunction.ActiveSet = null;
                            }
                        }
                        fname.Append("\r\n\r\n");
                    }
                }
                if (names.Contains("/")) {
                    names = names.Replace("/", "_");
                }
                System.IO.StreamWriter str12 = new System.IO.StreamWriter((AppSettings.InstallDirectory + ("\\DataBase\\" 
                                + (names + ".txt"))));
                str12.WriteLine(fname);
                str12.Close();
                System.Windows.Input.Mouse.OverrideCursor = null;
                System.Windows.MessageBox.Show(((AppSettings.InstallDirectory + ("\\DataBase\\" 
                                + (names + ".txt"))) 
                                + " file is completed!!!!"));
            }
            catch (System.Exception r) {
                System.Windows.Input.Mouse.OverrideCursor = null;
                System.Windows.MessageBox.Show(r.Message);
            }
        }
    }
}

#pragma warning restore 1591
