using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SolvoTix
{
    public sealed partial class LeoPrint
    {
        /// <summary>
        /// Builds the view, then the state that the templates read and nothing else sets: the
        /// document and its page lists, the border, the resources and the name lists taken from
        /// them.
        /// </summary>
        public LeoPrint()
        {
            InitializeComponent();
            OutputDocument = new FixedDocument();
            // A4 at 96 units per inch, in whole units like the page designs. StartPage sizes every page
            // from it.
            OutputDocument.DocumentPaginator.PageSize = new Size(794, 1123);
            documentViewer.Document = OutputDocument;
            Pages = new List<FixedPage>();
            PageLabels = new Dictionary<int, string>();
            RenderedKeys = new List<string>();
            defaultBorder = "None";
            paperName = AppSettings.PageName;
            // PageMaster.PackageNo is matched here, and the token at the same place becomes
            // activeMode, so only packages the licence enables are found.
            packageNumbers = Array.ConvertAll(AppSettings.ChartTokenSequence, token => token.ToString());
            Resources = AppSettings.GetLocalizedResourceManager();
            TimeSeparator = ":";
            DateSeparator = "/";
            Separator = ",";
            Separator2 = "-";
            planetNames = LoadResourceList("AstroPlanetNm");
            planetNames2 = LoadResourceList("AstroPlanetNm2");
            planetNames3 = LoadResourceList("AstroPlanetNm3");
            lordNames = LoadResourceList("AstroPlanetNm");
            SignNames = LoadResourceList("AstroRasiNm");
            rashiNames = LoadResourceList("AstroRasiNm");
            RowLabels = LoadResourceList("AstroRasiNm3");
            OUTPUT_HOUSENAME = LoadResourceList("AstroHouseNm");
            NakshatraNames = LoadResourceList("AstroNakshatraNm");
            nakshatraNames2 = LoadResourceList("AstroNakshatraNm");
            KaranNames = LoadResourceList("AstroKaranNm");
            YogaNames = LoadResourceList("AstroYogaNm");
            WeekdayNames = LoadResourceList("AstroDayNm");
            Weekdays = LoadResourceList("AstroDayNm");
            MonthNames = LoadResourceList("AstroMahNm");
            MonthNames2 = LoadResourceList("DBMonthNm");
            MonthNames3 = LoadResourceList("DBMonthNm");
            ItemNames2 = LoadResourceList("AstroAstItemNm");
            monthNames = LoadResourceList("DBMonthNm");
            StrMonth = LoadResourceList("PrnHrsStr");
            KarakNames = LoadResourceList("AstroKarakNm");
            DegreeLabels = LoadResourceList("AstroPlanetKarakNm");
            AvasthaNamesA = LoadResourceList("AstroBaladiNm");
            AvasthaNamesB = LoadResourceList("AstroJagradadiNm");
            AvasthaNamesC = LoadResourceList("AstroDeeptadiNm");
            ResultNames = LoadResourceList("AstroSadesatiResultNm");
            AreaNames = LoadResourceList("AstroSadesatiAreaNm");
            FavorableAreaNames = LoadResourceList("AstroAstRatnaGoodAreaNm");
            // The remedy tables print the lord's colour to wear here, by body (Sun..Ketu).
            DashaTypeNames = LoadResourceList("AstroAstFavColorNm");
            MantraNames = LoadResourceList("AstroAstMantraNm");
            flagTexts = LoadResourceList("Plus");
            ghatakNames = LoadResourceList("AstroRasiNm");
            predictionLabels = LoadResourceList("PrnYogaLabelStr");
            // The chart format (1 North .. 5 Western) of the options, and the year of the
            // almanac pages: the report's year, as the monthly headings take it.
            chartStyle = AppSettings.ChartStyle;
            startYear = AppSettings.StartTime.Year;
        }

        /// <summary>The print button appears once pages exist; it prints them.</summary>
        private void OnPrintClick(object sender, RoutedEventArgs e)
        {
            PrintPages();
        }

        // The document, its pages and the page being built.
        private FixedDocument OutputDocument;
        private List<FixedPage> Pages;
        private Dictionary<int, string> PageLabels;
        private List<string> RenderedKeys;
        private PageContent currentPageContent;
        private Panel ContentPanel;
        private StackPanel TextPanel;
        private TextBlock currentTextBlock;
        private UIElement rasiChartGrid;
        private int pageCount, pageNumber, PageLimit, TotalPages, itemsPrinted;
        private bool LimitPages;
        private string PageTitle, paperName, defaultBorder, borderName, borderValue, itemName;
        private int bodyRepeat, bracketIndex, valueIndex;
        private string[] pageRanges, packageNumbers;
        private string predictionText, footerText, footerText2, currentKey, calendarType = "", chartTitle, chartSubtitle;

        // The report being drawn: package mode, person set, dasha, chart and muhurta selections.
        private byte activeMode, layoutMode, setIndex, dashaType, chartStyle, CategoryIndex, kpNumber;
        private int lastSetIndex, dashaYear, dashaCount, SubIndex, startYear, currentMonth;
        private bool layoutReady, IsDisabled;
        private LeoCalc.SetClass activeSet = new LeoCalc.SetClass(), ChartSettings, inputSet;
        private LeoCalc.Astronomy astronomy = new LeoCalc.Astronomy();
        private LeoCalc.DtType birthDate;
        // A rasi index below 0 means the person's rasi is not known.
        private int birthDay, birthMonth, birthYear, maleRasiIndex = -1, femaleRasiIndex = -1;
        private string primaryNameKey, secondaryNameKey;
        private short BaseYear;
        private LeoCalc.Dashas dashaCalculator;
        private short dashaIndex;
        private double[] dashaResults;
        private int dashaCount2;

        // Horary inputs, handed on through the SetCopyCount/SetPagesPerSheet/SetTitle/SetTemplateBytes/SetBackgroundBytes setters.
        private int copyCount, pagesPerSheet;
        private string titleText;
        private byte[] templateBytes, backgroundBytes;

        // Muhurta: the engine and what its calls return.
        private LeoCalc.Muhurta MuhurtaEngine = new LeoCalc.Muhurta();
        private DataTable DateTable, TimeTable;
        private byte DateMode;
        private byte[] RowKinds, KundliFlags;
        private int[] RowOffsets;
        private int MuhurtaIndex, RecordResult, CurrentDayIndex, CurrentSlotIndex;

        // Page geometry, scaling and text fitting.
        private double canvasWidth, canvasHeight, designWidth, designHeight, unitX, unitY;
        private double altCanvasWidth, altCanvasHeight, altDesignWidth, altDesignHeight, altUnitX, altUnitY;
        private double leftOffset, topOffset, headerOffset, footerOffset, leftPadding, marginTop, marginRight, marginBottom;
        private double fontScale, blankLineCount, englishFontSize;
        // CursorLine is the line height the text fitting starts from and returns to (22).
        // labelIndent and rightPadding keep cell texts off the table's border lines; the rules
        // round their corners as the period tables do (3). Tables are ruled unless a page item's
        // settings say "R:0".
        private int blockHeight, CursorLine = 22, overflowState, LineSpacing = 22, rightPadding = 5, ExtraPadding, WrapStart;
        private static double labelIndent = 5, BorderCornerRadius = 3;
        private static bool ShowBorder = true;

        // Fonts of the font scheme and the sizes derived from it.
        private PrintTheme Fonts;
        private FontFamily currentFont;
        private int BaseBodyFontSize, baseBodySize, BaseFontSize, BaseHeaderFontSize, BaseNoteSize, labelBaseSize, valueBaseSize, chartSizeBase;
        private int bodyFontSize, BodyFontSize, HeaderFontSize, LabelFontSize, FooterFontSize;
        private int moonNakshatra, nakshatraLordCode, tithiLordCode, karanLordCode;

        // Separators and name lists from the resources; the others each template loads for itself.
        private string Separator, DateSeparator;
        private string[] planetNames, planetNames3, lordNames, RowLabels, OUTPUT_HOUSENAME, NakshatraNames, nakshatraNames2;
        private string[] KaranNames, YogaNames, Weekdays, MonthNames, rashiNames, MonthNames3, monthNames, StrMonth;
        private string[] DashaTypeNames, KarakNames, DegreeLabels, AvasthaNamesA, AvasthaNamesB, AvasthaNamesC;
        private string[] ResultNames, AreaNames, FavorableAreaNames, ghatakNames, MantraNames, ItemNames2, flagTexts;
        private string[] DetailTexts, predictionLabels, rasiNames, Output_Label_DBHoroscope1, Output_Label_DBHoroscope2;
        private string[] FavStoneNames, OtherStoneNames, GodNames, MetalNames, ColorNames, DirectionNames, TimeNames;
        private string[] CerealNames, LiquidNames, ItemNames, numerologyPlanetNames, deityNames;
        private string[] favoriteColorNames, favoriteMetalNames, favoriteStoneNames, otherFavoriteStoneNames;
    }
}
