namespace SolvoTix
{
	using System;
	using System.Windows.Controls;
	using System.Windows.Shapes;
	using System.Windows.Markup;
	using System.Windows;
	using System.Drawing;
	using System.Printing;
	using System.Windows.Documents;
	using System.Windows.Xps;
	using System.Windows.Xps.Packaging;
	using System.Windows.Xps.Serialization;
	using System.Windows.Controls.Primitives;
	using System.Linq;


	/// <summary>
	/// The SolvoTix is responsible for the arrangement of virtual printing.
	/// </summary>
	public partial class LeoPrint : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// Places the content of one report template at its position on the page.
		/// </summary>
		/// <param name="ModelNames">Comma separated template name and its particulars</param>
		/// <param name="Margins">Comma separated left and top position of the template</param>
		/// <param name="PageNums">Comma separated width and height of the template</param>
		/// <param name="TextToPrint">Layout settings or text of the template</param>
		private void DispatchReport(string ModelNames, string Margins, string PageNums, string TextToPrint)
		{
			// Templates are comma separated as name, person set, then arguments. Datas[1] is
			// always read as the person set, so every template needs at least two fields, and the
			// Dasha branch reads up to Datas[5].
			string[] Datas = ModelNames.Split(',');
			// Margins and PageNums must each hold two numbers, left,top and width,height. Fewer
			// fields throw IndexOutOfRangeException before anything is drawn.
			string[] Margin = Margins.Split(',');
			string[] PageNum = PageNums.Split(',');
			int Row = 0;
			// The border flag is saved before the cell layout below can change the column setup,
			// and it is restored as the last step so the next template starts from the same column
			// state.
			bool TwoColumnPrinting = (ShowBorder);
			// Padding and ExtraPadding are reset for each template, so values from the previous
			// template never carry over when this one has no layout settings.
			Padding = 0;
			ExtraPadding = 0;
			string[] MCell = null;
			// Text holding "*#*" is literal content and is never split as layout settings.
			// Otherwise the text is read as "$" separated "key:value" cells, for example
			// "P:4$R:3$E:2" gives Padding 4, Row 3 and ExtraPadding 2.
			if (!(TextToPrint.Contains("*#*"))) {
				MCell = (TextToPrint.Split('$'));
				// A single cell with no "$" is plain text, so the layout is left untouched and
				// Padding stays 0.
				if (Convert.ToInt32(MCell.Length) > 1) {
					// An empty padding value such as "P:" leaves Padding at 0. A cell with no ':'
					// at all throws IndexOutOfRangeException.
					if ((MCell[0].Split(':'))[1].ToString() != (""))
						Padding = ((Convert.ToInt32((MCell[0].Split(':'))[1])));
					// The row count is required once two cells exist. The column layout is built
					// from it here, before any section is drawn, so the section sees the new
					// columns.
					Row = ((Convert.ToInt32((MCell[1].Split(':'))[1])));
					DefineColumn(CrossDefineRow(Row));
					// The third cell is optional, so ExtraPadding stays 0 for two-cell settings.
					if (Convert.ToInt32(MCell.Length) > 2)
						ExtraPadding = ((Convert.ToInt32((MCell[2].Split(':'))[1])));
				}
			}
			// Position and size use the current culture's number format. A value written with a
			// different decimal separator fails to parse or parses to the wrong number.
			double x = 0, y = 0, w = 0, h = 0;
			x = (Convert.ToDouble(Margin[0]));
			y = (Convert.ToDouble(Margin[1]));
			w = (Convert.ToDouble(PageNum[0]));
			h = (Convert.ToDouble(PageNum[1]));
			// The template name goes into SQL text with single quotes doubled, so a name such as
			// O'Brien stays one literal. Since LIKE is used, '%' or '_' in a name still act as
			// wildcards.
			string ssc = ("Select distinct ScreenSize from [ScreenMaster] where Screens like '" + Datas[0].Replace("'", "''") + "'");
			// The screen size is stored as "unitX,unitY". No match gives an empty string, and then
			// the conversion to double below throws.
			ssc = Convert.ToString(LeoCalc.DBModule.GetExecuteScalar(ssc, "LeoMaster", true));
			string[] ssa = (ssc.Split(','));
			unitX = Convert.ToDouble(ssa[0]);
			unitY = Convert.ToDouble(ssa[1]);
			// setIndex is the person set from the second field. A change of set marks the layout
			// as not ready, so the next section rebuilds instead of reusing the other person's
			// layout.
			setIndex = (Convert.ToByte(Datas[1]));
			if (lastSetIndex != setIndex) {
				layoutReady = false;
				lastSetIndex = setIndex;
			}
			// In mode 2, set 0 draws from the male data and set 1 from the female data. Mode 3
			// always uses the Varshphal data. Every other case uses ChartSettings, and the same
			// happens in mode 2 with a set above 1.
			if ((Convert.ToByte(Datas[1])) == (0) && activeMode == 2) {
				LeoCalc.GlobalFunction.ActiveSet = null;
				LeoCalc.GlobalFunction.ActiveSet = LeoCalc.GlobalFunction.MaleSet;
			}
			else if ((Convert.ToByte(Datas[1])) == (1) && activeMode == 2) {
				LeoCalc.GlobalFunction.ActiveSet = null;
				LeoCalc.GlobalFunction.ActiveSet = LeoCalc.GlobalFunction.FemaleSet;
			}
			else if (activeMode == 3) {
				LeoCalc.GlobalFunction.ActiveSet = null;
				LeoCalc.GlobalFunction.ActiveSet = LeoCalc.GlobalFunction.VarshPhalSet;
			}
			else {
				LeoCalc.GlobalFunction.ActiveSet = null;
				LeoCalc.GlobalFunction.ActiveSet = ChartSettings;
			}
			// Dasha templates are named "Dasha-<kind>". Subname[1] is that kind and picks the
			// routine. A name with no '-' throws IndexOutOfRangeException here.
			string[] Subname = (null);
			if (Datas[0].StartsWith("Dasha")) {
				Subname = (Datas[0].Split('-')); // TemplateName
				// A change of dasha year or dasha type also marks the layout as not ready, so
				// cached periods are rebuilt for the new year or type.
				if (dashaYear != (Convert.ToInt32(Datas[4])) || dashaType != (Convert.ToByte(Datas[3]))) {
					dashaType = (Convert.ToByte(Datas[3]));
					dashaYear = (Convert.ToInt32(Datas[4]));
					layoutReady = false;
				}
				// Order matters because StartsWith is used. "Antar" must come before
				// "CurrentAntar" here, but "CurrentAntar" does not start with "Antar", so both are
				// reached. The same holds for Pratyantar and Sookshma.
				if (Subname[1].StartsWith("Antar")) {
					// For the period routines the fields are: Datas[2] signed level, Datas[3]
					// dasha type, Datas[4] year and Datas[5] an extra selector. Each routine is
					// given x, 0, y, 0, w, h.
#if TEMPLATES_NOT_IN_SOURCE
					PrintAntarDasha((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // Dasha Template
#endif
				}
				else if (Subname[1].StartsWith("CurrentAntar")) {
#if TEMPLATES_NOT_IN_SOURCE
					PrintCurrentAntarDasha((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // Dasha Template
#endif
				}
				else if (Subname[1].StartsWith("Pratyantar")) {
					ComputeDashaPeriods((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // Dasha Template
				}
				else if (Subname[1].StartsWith("CurrentPratyantar")) {
					ComputeDashaPeriodsLoopAlt((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // Dasha Template
				}
				else if (Subname[1].StartsWith("Sookshma")) {
					ComputeDashaPeriodsAlt((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // Dasha Template
				}
				else if (Subname[1].StartsWith("CurrentSookshma")) {
					ComputeDashaPeriodsLoop((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // Dasha Template
				}
				else if (Subname[1].EndsWith("Header")) {
#if TEMPLATES_NOT_IN_SOURCE
					if (Subname[1].StartsWith("LK")) {
						PrintLkDashaHeader((Convert.ToByte(Datas[2])), x, 0, y, 0, w, h); // Dasha Template
					}
					else if (Subname[1].StartsWith("SaiLK")) {
						PrintSaiLkDashaHeader((Convert.ToByte(Datas[2])), x, 0, y, 0, w, h); // Dasha Template
					}
					else if (Subname[1].StartsWith("SHeader")) {
						// The short and plain headers take the year field, Datas[4], before the
						// dasha type, Datas[3]. This is the reverse of the order used by the
						// period routines.
						PrintShortDashaHeader((Convert.ToByte(Datas[4])), (Convert.ToByte(Datas[3])), x, 0, y, 0, w, h); // DashaTemplate
					}
					else {
						PrintDashaHeader((Convert.ToByte(Datas[4])), (Convert.ToByte(Datas[3])), x, 0, y, 0, w, h); // DashaTemplate
					}
#endif
				}
				else if (Subname[1].EndsWith("Balance")) {
#if TEMPLATES_NOT_IN_SOURCE
					if (Subname[1].StartsWith("KP")) {
						PrintKpDashaBalance((Convert.ToByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), x, 0, y, 0, w, h); // Dasha Template
					}
					else if (Subname[1].StartsWith("KaalChakra")) {
						PrintKaalChakraDashaBalance((Convert.ToByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), x, 0, y, 0, w, h); // DashaTemplate
					}
					else if (Subname[1].StartsWith("Short")) {
						PrintShortDashaBalance((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // DashaTemplate
					}
					else {
						PrintDashaBalance((Convert.ToByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), x, 0, y, 0, w, h); // DashaTemplate
					}
#endif
				}
				else if (Subname[1].EndsWith("BalWithout")) {
#if TEMPLATES_NOT_IN_SOURCE
					PrintDashaBalanceWithout((Convert.ToByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), x, 0, y, 0, w, h);  // DashaTemplate
#endif
				}
				else if (Subname[1].EndsWith("Comment")) {
					if (Subname[1].StartsWith("LK")) {
						PrintDashaComment(x, 0, y, 0, w, h); // DashaTemplate
					}
					else if (Subname[1].StartsWith("SaiLK")) {
#if TEMPLATES_NOT_IN_SOURCE
						PrintSaiLkDashaComment(x, 0, y, 0, w, h); // DashaTemplate
#endif
					}
					else if (Subname[1].StartsWith("Yogini")) {
						AddYoginiDashaSection(x, 0, y, 0, w, h); // DashaTemplate
					}
					else {
#if TEMPLATES_NOT_IN_SOURCE
						// A year above zero prints the comment for that year. Zero or a negative
						// value prints the default comment instead.
						if (Convert.ToInt32(Datas[4]) > 0) {
							PrintDashaCommentForYear((Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // DashaTemplate	
						}
						else {
							PrintDashaCommentDefault((Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // DashaTemplate
						}
#endif
					}
				}
				else if (Subname[1].EndsWith("LalKitab")) {
					PrintDashaSection((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h);  // DashaTemplate
				}
				else {
#if TEMPLATES_NOT_IN_SOURCE
					PrintMahaDasha((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h);  // DashaTemplate
#endif
				}
			}
			else if (Datas[0].EndsWith("Chart")
					 && !Datas[0].StartsWith("Family")
					 && !Datas[0].StartsWith("Teva")) {
				// The template name is kept in calendarType for use by the chart routines that
				// follow.
				calendarType = Datas[0]; // TemplateName
				if (Datas[0].StartsWith("KP")) {
#if TEMPLATES_NOT_IN_SOURCE
					PrintKpChart((Convert.ToByte(Datas[2])), chartStyle, x, 0, y, 0, w, h);
#endif
				}
				else if (Datas[0] == ("LKVarshChart")) {
					PrintYearEntry((Convert.ToByte(Datas[2])), (Convert.ToByte(Datas[3])), BaseYear, x, 0, y, 0, w, h);
				}
				else if (Datas[0].StartsWith("Varsh")) {	// Varshpal
#if TEMPLATES_NOT_IN_SOURCE
					// Varshphal charts set the package type to 3 and switch to the Varshphal data
					// whatever mode is active. The package type is not reset at the end of this
					// method.
					LeoCalc.GlobalFunction.gPackageType = 3;
					LeoCalc.GlobalFunction.ActiveSet = null;
					LeoCalc.GlobalFunction.ActiveSet = LeoCalc.GlobalFunction.VarshPhalSet;
					if (!Datas[0].Contains("Month"))
						PrintChart((Convert.ToByte(Datas[2])), chartStyle, 0, x, 0, y, 0, w, h); // Varshpal D1 templates
					else
						PrintVarshMonthChart((Convert.ToByte(Datas[2])), chartStyle, x, 0, y, 0, w, h); // Varshpal D1 templates
#endif
				}
				else if (Datas[0].StartsWith("Sai")) {
#if TEMPLATES_NOT_IN_SOURCE
					// Sai charts always use ChartSettings and ignore the male or female choice
					// made above.
					LeoCalc.GlobalFunction.ActiveSet = null;
					LeoCalc.GlobalFunction.ActiveSet = ChartSettings;
					PrintSaiLkChart((Convert.ToByte(Datas[2])), chartStyle, x, 0, y, 0, w, h); // Sai Lal Kitab Chart
#endif
				}
				else {
#if TEMPLATES_NOT_IN_SOURCE
					//' Back to Lagna/Moon chart refer
					if (Convert.ToByte(Datas[1]) == (0) && activeMode == 2) {
						LeoCalc.GlobalFunction.ActiveSet = null;
						LeoCalc.GlobalFunction.ActiveSet = LeoCalc.GlobalFunction.MaleSet;
					}
					else if (Convert.ToByte(Datas[1]) == (1) && activeMode == 2) {
						LeoCalc.GlobalFunction.ActiveSet = null;
						LeoCalc.GlobalFunction.ActiveSet = LeoCalc.GlobalFunction.FemaleSet;
					}
					else {
						LeoCalc.GlobalFunction.ActiveSet = null;
						LeoCalc.GlobalFunction.ActiveSet = ChartSettings;
					}
					// Datas[5] picks the chart slot, so plain chart templates need six fields.
					chartSlot = Convert.ToInt32(Datas[5]);
					PrintChart((Convert.ToByte(Datas[2])), chartStyle, 0, x, 0, y, 0, w, h); // Lagna/Moon
#endif
				}
			}
			else {
				// Exact-name dispatch for every template that is neither a dasha nor a plain
				// chart. An unknown name draws nothing and raises no error.
				switch (Datas[0]) {
#if TEMPLATES_NOT_IN_SOURCE
				case "SnoVno":
					PrintSnoVno(x, 0, y, 0, w, h); // Page No
					break;
				case "SrNo":
					PrintSrNo(x, 0, y, 0, w, h); // Page No
					break;
				case "ModelName":
					PrintModelName(x, 0, y, 0, w, h); // Print Model Name
					break;
#endif
				case "PrintDate":
					AddDateStamp(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "M-SnoVno":
					PrintMobileSnoVno(x, 0, y, 0, w, h); // Mobile Page No
					break;
				case "BirthDetails":
					PrintBirthDetails(x, 0, y, 0, w, h);
					break;
				case "Panchang":
					PrintPanchang(x, 0, y, 0, w, h);
					break;
				case "Avakhada":
					PrintAvakhada(x, 0, y, 0, w, h);
					break;
				case "PlanetDegree":
					PrintPlanetDegree(x, 0, y, 0, w, h);
					break;
				case "H0PlanetDegree":
					PrintH0PlanetDegree(x, 0, y, 0, w, h);
					break;
				case "T_H0PlanetDegree":
					PrintTransitH0PlanetDegree(x, 0, y, 0, w, h);
					break;
				case "M-PlanetDegree-I":
					PrintMobilePlanetDegree1(x, 0, y, 0, w, h); // M-PlanetDegree-I
					break;
				case "S-PlanetDegree":
					PrintShortPlanetDegree(x, 0, y, 0, w, h); // S-PlanetDegree
					break;
				case "M-PlanetDegree-II":
					PrintMobilePlanetDegree2(x, 0, y, 0, w, h); // M-PlanetDegree-II
					break;
				case "M-PlanetDegreeSingTabl":
					PrintMobilePlanetDegreeSingleTable(x, 0, y, 0, w, h); // M-PlanetDegree-II Sing Table
					break;
				case "BirthDetails1":
					PrintBirthDetails1(x, 0, y, 0, w, h);
					break;
				case "Heritage":
					PrintHeritage(x, 0, y, 0, w, h);
					break;
				case "SunPosition":
					PrintSunPosition(x, 0, y, 0, w, h);
					break;
				case "S-SunPosition":
					PrintShortSunPosition(x, 0, y, 0, w, h);
					break;
				case "Panchang1":
				case "M-Panchang1":
					PrintPanchang1(x, 0, y, 0, w, h);
					break;
				case "Panchang2":
					PrintPanchang2(x, 0, y, 0, w, h);
					break;
				case "PanchangWithoutDasha":
					PrintPanchangWithoutDasha(x, 0, y, 0, w, h);
					break;
#endif
				case "Calendar":
					BuildCalendarGrid(x, 0, y, 0, w, h); // Monthly Calendar
					break;
				case "BirthChartsHeader":
					PrintAstroHeaderFirst(x, 0, y, 0, w, h); // Birth-Charts
					break;
				case "LagnaChartsWithDashaHeader":
					PrintAstroHeaderSecond(x, 0, y, 0, w, h); // Lagna Charts with Dasha Header
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "AvakhadaChakra":
					PrintAvakhadaChakra(x, 0, y, 0, w, h); // Avakhada Chakra
					break;
				case "M-AvakhadaChakra":
					PrintMobileAvakhadaChakra(x, 0, y, 0, w, h); // M-Avakhada Chakra
					break;
				case "S-AvakhadaChakra":
					PrintShortAvakhadaChakra(x, 0, y, 0, w, h); // S-Avakhada Chakra
					break;
				case "Ghatak":
					PrintGhatak(x, 0, y, 0, w, h);
					break;
				case "M-Ghatak":
					PrintMobileGhatak(x, 0, y, 0, w, h);
					break;
				case "S-Ghatak":
					PrintShortGhatak(x, 0, y, 0, w, h);
					break;
				case "PlanetDegreeHeader":
					PrintPlanetDegreeHeader(x, 0, y, 0, w, h);
					break;
				case "Ayanamsa":
					PrintAyanamsa(x, 0, y, 0, w, h);
					break;
				case "RetroCombustRahu":
				case "M-RetroCombustRahu":
					PrintRetroCombustRahu(x, 0, y, 0, w, h);
					break;
				case "ChalitHeader":
					PrintChalitHeader(x, 0, y, 0, w, h);
					break;
				case "S-BirthDetailsHeader":
					PrintShortBirthDetailsHeader(x, 0, y, 0, w, h); // S-Birth Details
					break;
				case "S-PlanetDegreeHeader":
					PrintShortPlanetDegreeHeader(x, 0, y, 0, w, h); // S-Planet Degree
					break;
				case "S-FamilyIntroHeader":
					PrintShortFamilyIntroHeader(x, 0, y, 0, w, h); // S-Family Page 
					break;
				case "S-GhatakHeader":
				case "M-GhatakHeader":
					PrintGhatakHeader(x, 0, y, 0, w, h);
					break;
				case "S-PanchangHeader":
					PrintShortPanchangHeader(x, 0, y, 0, w, h); // S-Panchang Page 
					break;
				case "M-AvakahadaChakraHeader":
				case "S-AvakahadaChakraHeader":
					PrintAvakhadaChakraHeader(x, 0, y, 0, w, h); // M-Avakhada Chakra Header
					break;
				case "ChalitDegree":
					PrintChalitDegree(x, 0, y, 0, w, h); // ChalitDegree
					break;
				case "M-ChalitDegree":
					PrintMobileChalitDegree(x, 0, y, 0, w, h); // ChalitDegree
					break;
				case "ChalitDegree1":
					PrintChalitDegree1(x, 0, y, 0, w, h); // ChalitDegree
					break;
				case "M-ChalitDegreeHeader":
				case "S-ChalitDegreeHeader":
					PrintChalitDegreeHeader(x, 0, y, 0, w, h); // ChalitDegreeHeader
					break;
				case "S-ChalitDegree":
					PrintShortChalitDegree(x, 0, y, 0, w, h); // S-ChalitDegree
					break;
				case "Bhava":
					PrintBhava(x, 0, y, 0, w, h); // Bhava
					break;
				case "Bhava1":
					PrintBhava1(x, 0, y, 0, w, h); // Bhava1
					break;
				case "TaraChakra":
					PrintTaraChakra(x, 0, y, 0, w, h);
					break;
				case "M-TaraChakra":
					PrintMobileTaraChakra(x, 0, y, 0, w, h);
					break;
				case "S-TaraChakra":
					PrintShortTaraChakra(x, 0, y, 0, w, h);
					break;
				case "KarakAvasthaRashmiHeader":
					PrintKarakAvasthaRashmiHeader(x, 0, y, 0, w, h);
					break;
#endif
				case "KarakAwasthaRashmi":
					BuildLayout(x, 0, y, 0, w, h);
					break;
				case "M-KarakAwasthaRashmi":
					BuildLayout2(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "S-Karaka":
					PrintShortKaraka(x, 0, y, 0, w, h);
					break;
				case "KPHeader":
					PrintKpHeader(x, 0, y, 0, w, h); // KP Header
					break;
				case "KPBirthDetails":
					PrintKpBirthDetails(x, 0, y, 0, w, h); // KP Birth Details
					break;
				case "KPBirthDetailsWithSeed":
					PrintKpBirthDetailsWithSeed(x, 0, y, 0, w, h); // KP Birth Details With Seed
					break;
				case "KPAyanamsa":
					PrintKpAyanamsa(x, 0, y, 0, w, h); // KP Ayanamsa
					break;
				case "KPFortuna":
					PrintKpFortuna(x, 0, y, 0, w, h); // KP Fortuna
					break;
				case "KPPlanetSub":
					PrintKpPlanetSub(x, 0, y, 0, w, h); // KP Planet Sub
					break;
				case "S-KPPlanetSub":
					PrintShortKpPlanetSub(x, 0, y, 0, w, h); // KP Planet Sub
					break;
				case "KPBhava":
					PrintKpBhava(x, 0, y, 0, w, h); // KP Bhava
					break;
				case "S-KPBhava":
					PrintShortKpBhava(x, 0, y, 0, w, h); // KP Bhava
					break;
				case "SignificatorHeader":
					PrintSignificatorHeader(x, 0, y, 0, w, h); // Significator Header
					break;
				case "KPHouseSign":
					PrintKpHouseSign(x, 0, y, 0, w, h); // KP House Sign
					break;
				case "S-KPHouseSign":
					PrintShortKpHouseSign(x, 0, y, 0, w, h); // S-KP House Sign
					break;
				case "KPPlanetSign":
					PrintKpPlanetSign(x, 0, y, 0, w, h); // KP Planet Sign
					break;
				case "S-KPPlanetSign":
					PrintShortKpPlanetSign(x, 0, y, 0, w, h); // S-KP Planet Sign
					break;
				case "KPRulingPlanet":
					PrintKpRulingPlanet(x, 0, y, 0, w, h); // KP Ruling Planet
					break;
				case "M-KPRulingPlanet":
					PrintMobileKpRulingPlanet(x, 0, y, 0, w, h); // M-KP Ruling Planet
					break;
				case "S-KPRulingPlanet":
					PrintShortKpRulingPlanet(x, 0, y, 0, w, h); // S-KP Ruling Planet
					break;
				case "KPStarOfOcc":
					PrintKpStarOfOcc(x, 0, y, 0, w, h); // KP Star Of Occ
					break;
				case "KPSignStarLord":
					PrintKpSignStarLord(x, 0, y, 0, w, h); // KP SignStarLord
					break;
				case "KPDepositedInStarSub":
					PrintKpDepositedInStarSub(x, 0, y, 0, w, h);
					break;
				case "ShodashvargaHeader":
					// Shodashvargas...
					PrintShodashvargaHeader(x, 0, y, 0, w, h); // Shodashvargas Header
					break;
				case "ShodashvargaTableHeader":
					PrintShodashvargaTableHeader(x, 0, y, 0, w, h); // Shodashvargas Header
					break;
				case "ShodashvargaInfo":
				case "M-ShodashvargaInfo":
					PrintShodashvargaInfo(x, 0, y, 0, w, h); // Shodashvargas info
					break;
				case "ShodashvargaBottomHead":
					// The bottom heading takes a varga number from Datas[2].
					PrintShodashvargaBottomHead((Convert.ToInt32(Datas[2])), x, 0, y, 0, w, h); // Shodashvargas bottom
					break;
				case "ShodashvargaTable":
					PrintShodashvargaTable(x, 0, y, 0, w, h); // Shodashvargas table
					break;
				case "M-ShodashvargaTable-I":
					PrintMobileShodashvargaTable1(x, 0, y, 0, w, h); // Shodashvargas table
					break;
				case "M-ShodashvargaTable-II":
					PrintMobileShodashvargaTable2(x, 0, y, 0, w, h); // Shodashvargas table
					break;
				case "VargaBhedas":
					PrintVargaBhedas(x, 0, y, 0, w, h); // Varga Vedhas
					break;
				case "M-VargaBhedas":
					PrintMobileVargaBhedas(x, 0, y, 0, w, h); // M-Varga Vedhas
					break;
				case "VimsopakaStrength":
					PrintVimsopakaStrength(x, 0, y, 0, w, h); // Vimsopaka Strength
					break;
#endif
				case "M-VimsopakaStrength":
					BuildStrengthPage(x, 0, y, 0, w, h); // M-Vimsopaka Strength
					break;
				case "ParmanentFriendship":
					BuildFriendshipPage(x, 0, y, 0, w, h); // Permanent Friendship 
					break;
				case "M-ParmanentFriendship":
					BuildElevenColumnGrid(x, 0, y, 0, w, h); // M-Permanent Friendship 
					break;
				case "S-PermanentFriendshipHeader":
					BuildTitledGrid(x, 0, y, 0, w, h); // Permanent Friendship 
					break;
				case "S-PermanentFriendship":
					BuildFourColumnGrid(x, 0, y, 0, w, h); // Permanent Friendship 
					break;
				case "TemporaryFriendship":
					BuildWideGridT(x, 0, y, 0, w, h); // Temporary Friendship 
					break;
				case "FiveFoldFriendship":
					BuildWideGridF(x, 0, y, 0, w, h); // FiveFold Friendship 
					break;
				case "M-FiveFoldFriendship":
					BuildNarrowGridF(x, 0, y, 0, w, h); // M-FiveFold Friendship 
					break;
				case "S-FiveFoldFriendshipHeader":
					BuildDefaultGrid(x, 0, y, 0, w, h); // S-FiveFoldFriendshipHeader 
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "S-FiveFoldFriendship":
					PrintShortFiveFoldFriendship(x, 0, y, 0, w, h); // S-FiveFold Friendship 
					break;
				case "ShadbalaHeader":
					PrintShadbalaHeader(x, 0, y, 0, w, h); // ShadbalaHeader
					break;
				case "S-BhavaBalaHeader":
					PrintShortBhavaBalaHeader(x, 0, y, 0, w, h);
					break;
				case "ShadbalGraphHeader":
				case "S-ShadbalaGraphHeader":
					// "Graph On Shadbala" Header
					PrintShadbalaGraphHeader(x, 0, y, 0, w, h);
					break;
				case "ShadbalBhavabalGraphHeader":
					// "Graph On Shadbala - Bhavabala" Header
					PrintShadbalaBhavabalaGraphHeader(x, 0, y, 0, w, h);
					break;
#endif
				case "Shadbal":
					BuildShadBalGrid(x, 0, y, 0, w, h); // Shadbal
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "Shadbal_SthanGraph":
					// Each Shadbala graph template passes a fixed index from 0 to 9, which picks
					// the strength component to plot.
					PrintShadbalaGraph((0), x, 0, y, 0, w, h); // Shadbal_SthanGraph
					break;
				case "Shadbala_DigGraph":
					PrintShadbalaGraph((1), x, 0, y, 0, w, h); // Shadbala_DigGraph
					break;
				case "Shadbala_KalaGraph":
					PrintShadbalaGraph((2), x, 0, y, 0, w, h); // Shadbala_KalaGraph
					break;
				case "Shadbala_ChestaGraph":
					PrintShadbalaGraph((3), x, 0, y, 0, w, h); // Shadbala_ChestaGraph
					break;
				case "Shadbala_NaisarGraph":
					PrintShadbalaGraph((4), x, 0, y, 0, w, h); // Shadbala_NaisarGraph
					break;
				case "Shadbala_DrikGraph":
					PrintShadbalaGraph((5), x, 0, y, 0, w, h); // Shadbala_DrikGraph
					break;
				case "Shadbala_ShadGraph":
					PrintShadbalaGraph((6), x, 0, y, 0, w, h); // Shadbala_ShadGraph
					break;
				case "Shadbala_RupasGraph":
					PrintShadbalaGraph((7), x, 0, y, 0, w, h); // Shadbala_RupasGraph
					break;
				case "Shadbala_MinGraph":
					PrintShadbalaGraph((8), x, 0, y, 0, w, h); // Shadbala_MinGraph
					break;
				case "Shadbala_RatioGraph":
					PrintShadbalaGraph((9), x, 0, y, 0, w, h); // Shadbala_RatioGraph
					break;
#endif
				case "M-Shadbal":
					BuildShadBalaGrid(x, 0, y, 0, w, h); // M-Shadbal
					break;
				case "S-Shadbal":
					BuildShadbalaPanel(x, 0, y, 0, w, h); // S-Shadbal
					break;
				case "IshtaPhal":
					BuildIshtaKashtaPanel(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "IshtaphalGraph":
					PrintIshtaPhalGraph(x, 0, y, 0, w, h);
					break;
				case "M-IshtaPhal":
					PrintMobileIshtaPhal(x, 0, y, 0, w, h); // M-IshtaPhal
					break;
				case "S-IshtaPhal":
					PrintShortIshtaPhal(x, 0, y, 0, w, h); // S-IshtaPhal
					break;
				case "BhavaBala":
					PrintBhavaBala(x, 0, y, 0, w, h); // Bhava Bala
					break;
				case "S-BhavaBala":
					PrintShortBhavaBala(x, 0, y, 0, w, h); // S-Bhava Bala
					break;
				case "BhavabalaGraphHeader":
					// "Graph On Bhavbal" Header
					PrintBhavabalaGraphHeader(x, 0, y, 0, w, h);
					break;
				case "Bhavbal_BhavpatiGraph":
					// The Bhavabala graphs pass indexes 0 to 5 in the same way.
					PrintBhavabalaGraph((0), x, 0, y, 0, w, h); // Bhavbal_BhavpatiGraph
					break;
				case "Bhavbal_BhavDigGraph":
					PrintBhavabalaGraph((1), x, 0, y, 0, w, h); // Bhavbal_BhavDigGraph
					break;
				case "Bhavbal_BhavDristiGraph":
					PrintBhavabalaGraph((2), x, 0, y, 0, w, h); // Bhavbal_BhavDristiGraph
					break;
				case "Bhavbal_Bhavbalagraph":
					PrintBhavabalaGraph((3), x, 0, y, 0, w, h); // Bhavbalagraph
					break;
				case "Bhavabala_Rupas":
					PrintBhavabalaGraph((4), x, 0, y, 0, w, h); // Bhavabalagraph
					break;
				case "Bhavbal_rankGraph":
					PrintBhavabalaGraph((5), x, 0, y, 0, w, h); // Bhavbalagraph
					break;
				case "M-BhavaBala-I":
					PrintMobileBhavaBala1(x, 0, y, 0, w, h); // M-Bhava Bala - I
					break;
				case "M-BhavaBala-II":
					PrintMobileBhavaBala2(x, 0, y, 0, w, h); // M-Bhava Bala - II
					break;
				case "Upagrahas":
					PrintUpagrahas(x, 0, y, 0, w, h);
					break;
				case "M-Upagrahas":
					PrintMobileUpagrahas(x, 0, y, 0, w, h);
					break;
				case "UpagrahasHeader":
					PrintUpagrahasHeader(x, 0, y, 0, w, h);
					break;
				case "Pranpada":
					PrintPranpada(x, 0, y, 0, w, h);
					break;
				case "M-Pranpada":
					PrintMobilePranpada(x, 0, y, 0, w, h);
					break;
				case "M-Pranpada1":
					PrintMobilePranpada1(x, 0, y, 0, w, h);
					break;
				case "PrastharashtakvargaHeader":
					PrintPrastharashtakvargaHeader(x, 0, y, 0, w, h);
					break;
				case "TrikonaGraph":
					PrintTrikonaGraph(x, 0, y, 0, w, h);
					break;
				case "EkadhipatiGraph":
					PrintEkadhipatiGraph(x, 0, y, 0, w, h);
					break;
				case "ShodyaGraph":
					PrintShodyaGraph(x, 0, y, 0, w, h);
					break;
				case "SarvashtakGraphHeader":
					PrintSarvashtakGraphHeader(x, 0, y, 0, w, h);
					break;
				case "SarvashtakaGraph":
					PrintSarvashtakaGraph(x, 0, y, 0, w, h);
					break;
				case "BhinnashtakGraphHeader":
					PrintBhinnashtakGraphHeader(x, 0, y, 0, w, h);
					break;
				case "Bhinasthak_AscendantGraph":
					// The Bhinnashtak graphs pass a fixed index from 0, for the ascendant, to 7,
					// for Saturn.
					PrintBhinnashtakGraph((0), x, 0, y, 0, w, h); // BhinnAshtakaStrip Graph
					break;
				case "Bhinasthak_SunGraph":
					PrintBhinnashtakGraph((1), x, 0, y, 0, w, h); // BhinnAshtakaStrip Graph
					break;
				case "Bhinasthak_MoonGraph":
					PrintBhinnashtakGraph((2), x, 0, y, 0, w, h); // BhinnAshtakaStrip Graph
					break;
				case "Bhinasthak_MarsGraph":
					PrintBhinnashtakGraph((3), x, 0, y, 0, w, h); // BhinnAshtakaStrip Graph
					break;
				case "Bhinasthak_MercuryGraph":
					PrintBhinnashtakGraph((4), x, 0, y, 0, w, h); // BhinnAshtakaStrip Graph
					break;
				case "Bhinasthak_JupiterGraph":
					PrintBhinnashtakGraph((5), x, 0, y, 0, w, h); // BhinnAshtakaStrip Graph
					break;
				case "Bhinasthak_VenusGraph":
					PrintBhinnashtakGraph((6), x, 0, y, 0, w, h); // BhinnAshtakaStrip Graph
					break;
				case "Bhinasthak_SaturanGraph":
					PrintBhinnashtakGraph((7), x, 0, y, 0, w, h); // BhinnAshtakaStrip Graph
					break;
				case "Bhinnashtak-Ascendant":
				case "Bhinnashtak-Sun":
				case "Bhinnashtak-Moon":
				case "Bhinnashtak-Mars":
				case "Bhinnashtak-Mercury":
				case "Bhinnashtak-Jupiter":
				case "Bhinnashtak-Venus":
				case "Bhinnashtak-Saturn":
					// The Bhinnashtak table templates take the planet index from Datas[2] and not
					// from the name, so the name and the field must agree.
					PrintBhinnashtak(Convert.ToInt32(Datas[2]), x, 0, y, 0, w, h);
					break;
#endif
				case "M-Bhinnashtak-Ascendant":
				case "M-Bhinnashtak-Sun":
				case "M-Bhinnashtak-Moon":
				case "M-Bhinnashtak-Mars":
				case "M-Bhinnashtak-Mercury":
				case "M-Bhinnashtak-Jupiter":
				case "M-Bhinnashtak-Venus":
				case "M-Bhinnashtak-Saturn":
					BuildPrashtaChart(Convert.ToInt32(Datas[2]), x, 0, y, 0, w, h);
					break;
				case "AshtakVargaHeader":
					PrintAshtakTable(x, 0, y, 0, w, h);
					break;
				case "BeforeReduction":
					BuildAshtakVargaGrid(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "M-BeforeReduction":
					PrintMobileBeforeReduction(x, 0, y, 0, w, h);
					break;
				case "S-BeforeReduction":
					PrintShortBeforeReduction(x, 0, y, 0, w, h);
					break;
#endif
				case "AfterTrikonaReduction":
					BuildAshtakGridWide(x, 0, y, 0, w, h);
					break;
				case "M-AfterTrikonaReduction":
					BuildAshtakGridNarrow(x, 0, y, 0, w, h);
					break;
				case "AfterEkadhipatyaReduction":
					AddAshtakVargaPageWide(x, 0, y, 0, w, h);
					break;
				case "M-AfterEkadhipatyaReduction":
					AddAshtakVargaPageNarrow(x, 0, y, 0, w, h);
					break;
				case "SodyaPindas":
					BuildAshtakVargaGrid2(x, 0, y, 0, w, h);
					break;
				case "M-SodyaPindas":
					BuildAshtakVargaPanel(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "AspectPlanet":
					PrintAspectPlanet(x, 0, y, 0, w, h);
					break;
				case "M-AspectPlanet-I":
					PrintMobileAspectPlanet1(x, 0, y, 0, w, h);
					break;
				case "M-AspectPlanet-II":
					PrintMobileAspectPlanet2(x, 0, y, 0, w, h);
					break;
#endif
				case "AspectsOnPlanetsHeader":
					DrawAspectTable(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "AspectHouseHeader":
					PrintAspectHouseHeader(x, 0, y, 0, w, h);
					break;
				case "AspectHouse":
					PrintAspectHouse(x, 0, y, 0, w, h);
					break;
				case "M-AspectHouse-I":
					PrintMobileAspectHouse1(x, 0, y, 0, w, h);
					break;
				case "M-AspectHouse-II":
					PrintMobileAspectHouse2(x, 0, y, 0, w, h);
					break;
				case "AspectCuspHeader":
					PrintAspectCuspHeader(x, 0, y, 0, w, h);
					break;
				case "AspectCusp":
					PrintAspectCusp(x, 0, y, 0, w, h);
					break;
				case "M-AspectCusp-I":
					PrintMobileAspectCusp1(x, 0, y, 0, w, h);
					break;
				case "M-AspectCusp-II":
					PrintMobileAspectCusp2(x, 0, y, 0, w, h);
					break;
				case "AspectComments":
					PrintAspectComments(x, 0, y, 0, w, h); // Aspect Comments
					break;
				case "M-AspectComments":
					PrintMobileAspectComments(x, 0, y, 0, w, h); // Aspect Comments
					break;
#endif
				case "NativeName":
					AddSetName(x, 0, y, 0, w, h); // Name Of the Native
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "BirthDetails2":
					PrintBirthDetails2(x, 0, y, 0, w, h); // Birth Details 2
					break;
				case "BorderHeading":
					PrintBorderHeading(x, 0, y, 0, w, h); // Border Heading
					break;
				case "BorderHeadingMatching":
					PrintBorderHeadingMatching(x, 0, y, 0, w, h); // Border Heading Matching
					break;
#endif
				case "HoroHeader":
					AddAstroHeader(x, 0, y, 0, w, h); // Horo Header
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "YogaKarakasTextHeader":
					PrintYogaKarakasTextHeader(x, 0, y, 0, w, h); // Yoga Karakas Text Header
					break;
				case "YogaKarakText":
				case "M-YogaKarakText":
					PrintYogaKarakText(x, 0, y, 0, w, h); // Yoga Karak Text
					break;
#endif
				case "YogaKarakStrength":
					// strength of yoga karaka
					BuildPlanetStrengthGrid(x, 0, y, 0, w, h); // Yoga Karak strength
					break;
				case "YogaKarak":
					BuildYogaKarakasGrid(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "YogaKarakDasaStrength":
					PrintYogaKarakDasaStrength(x, 0, y, 0, w, h); // Yoga Karak Dasa Strength
					break;
				case "M-YogaKarakDasaStrength":
					PrintMobileYogaKarakDasaStrength(x, 0, y, 0, w, h); // M-Yoga Karak Dasa Strength
					break;
				case "SudarshanChakraComment":
					PrintSudarshanChakraComment(x, 0, y, 0, w, h); // SudarshanChakra
					break;
				case "SudarshanChakraHeader":
					PrintSudarshanChakraHeader(x, 0, y, 0, w, h); // SudarshanChakra header
					break;
#endif
				case "TripapChakra":
					AddTripapaPageWide(x, 0, y, 0, w, h);
					break;
				case "M-TripapChakra":
					AddTripapaPageNarrow(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "ShannadiChakra":
					PrintShannadiChakra(x, 0, y, 0, w, h);
					break;
#endif
				case "NavamsaPrediction":
				case "M-NavamsaPrediction":
				case "S-NavamsaPrediction":
					RenderPredictionReading(x, 0, y, 0, w, h);
					break;
				case "NavamsaPredictionHeader":
					RenderNavamsaReading(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "UserRemarks":
					PrintUserRemarks(x, 0, y, 0, w, h);
					break;
				case "PlanetPrediction":
				case "M-PlanetPrediction":
				case "S-PlanetPrediction":
					PrintPlanetPrediction(x, 0, y, 0, w, h);
					break;
				case "PlanetReadingHeader":
					PrintPlanetReadingHeader(x, 0, y, 0, w, h);
					break;
				case "HousePrediction":
				case "M-HousePrediction":
				case "S-HousePrediction":
					PrintHousePrediction(x, 0, y, 0, w, h);
					break;
				case "HouseReadingHeader":
					PrintHouseReadingHeader(x, 0, y, 0, w, h);
					break;
				case "TransitPrediction":
				case "M-TransitPrediction":
				case "S-TransitPrediction":
					PrintTransitPrediction(x, 0, y, 0, w, h);
					break;
				case "TransitReadingHeader":
					PrintTransitReadingHeader(x, 0, y, 0, w, h);
					break;
				case "DetailedYearlyPrediction":
					PrintDetailedYearlyPrediction(x, 0, y, 0, w, h);
					break;
#endif
				case "DetailedYearlyPredictionHeader":
					AddYearlyHeader(x, 0, y, 0, w, h);
					break;
				case "TransitPredictionMonth":
					BuildMonthlyPredictionPages(w, h);
					break;
				case "TransitReadingDailyHeader":
					AddHeaderSection(x, 0, y, 0, w, h);
					break;
				case "TransitPredictionDaily":
					BuildYearlyDailyPredictions(x, 0, y, 0, w, h);
					break;
				case "TransitPredictionDailyNew":
					BuildMahAndDailyPredictions(x, 0, y, 0, w, h);
					break;
				case "TransitPredictionMonthlyNew":
					BuildMahPhalPredictions(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "MahaDasaHeader":
					PrintMahaDasaHeader(x, 0, y, 0, w, h);
					break;
				case "MahaDasaPrediction":
				case "M-MahaDasaPrediction":
					// The last argument is the period count taken from the name suffix, and no
					// suffix gives 0. The mobile variants share the same routine.
					PrintMahaDasaPrediction(x, 0, y, 0, w, h, 0);
					break;
				case "MahaDasaPrediction1":
				case "M-MahaDasaPrediction1":
					PrintMahaDasaPrediction(x, 0, y, 0, w, h, 1);
					break;
				case "MahaDasaPrediction2":
				case "M-MahaDasaPrediction2":
					PrintMahaDasaPrediction(x, 0, y, 0, w, h, 2);
					break;
				case "MahaDasaPrediction5":
				case "M-MahaDasaPrediction5":
					PrintMahaDasaPrediction(x, 0, y, 0, w, h, 5);
					break;
				case "MahaDasaPrediction10":
				case "M-MahaDasaPrediction10":
					PrintMahaDasaPrediction(x, 0, y, 0, w, h, 10);
					break;
				case "MahaDasaPrediction20":
				case "M-MahaDasaPrediction20":
					PrintMahaDasaPrediction(x, 0, y, 0, w, h, 20);
					break;
				case "MahaDasaPrediction30":
				case "M-MahaDasaPrediction30":
					PrintMahaDasaPrediction(x, 0, y, 0, w, h, 30);
					break;
				case "AntarDasaPrediction":
				case "M-AntarDasaPrediction":
					PrintAntarDasaPrediction(x, 0, y, 0, w, h, 0);
					break;
				case "AntarDasaPrediction1":
				case "M-AntarDasaPrediction1":
					PrintAntarDasaPrediction(x, 0, y, 0, w, h, 1);
					break;
				case "AntarDasaPrediction2":
				case "M-AntarDasaPrediction2":
					PrintAntarDasaPrediction(x, 0, y, 0, w, h, 2);
					break;
				case "AntarDasaPrediction5":
				case "M-AntarDasaPrediction5":
					PrintAntarDasaPrediction(x, 0, y, 0, w, h, 5);
					break;
				case "AntarDasaPrediction10":
				case "M-AntarDasaPrediction10":
					PrintAntarDasaPrediction(x, 0, y, 0, w, h, 10);
					break;
				case "AntarDasaPrediction20":
				case "M-AntarDasaPrediction20":
					PrintAntarDasaPrediction(x, 0, y, 0, w, h, 20);
					break;
				case "AntarDasaPrediction30":
				case "M-AntarDasaPrediction30":
					PrintAntarDasaPrediction(x, 0, y, 0, w, h, 30);
					break;
#endif
				case "GemSelectionPrediction":
					BuildLayout3(x, 0, y, 0, w, h);
					break;
				case "RatnaPower":
					AddRatnaSection(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "RatnaDasha":
					PrintRatnaDasha(x, 0, y, 0, w, h);
					break;
				case "RatnaPowerGraph":
					PrintRatnaPowerGraph(x, 0, y, 0, w, h);
					break;
				case "RatnaDashaPlanetGraph":
					PrintRatnaDashaPlanetGraph(x, 0, y, 0, w, h);
					break;
				case "RatnaSelectionText":
					PrintRatnaSelectionText(x, 0, y, 0, w, h);
					break;
#endif
				case "RatnaVicharPrediction":
					RenderPredictionPage(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "RatnaVicharPredictionHeader":
					PrintRatnaVicharPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "RatnaDashaGraphHeader":
					PrintRatnaDashaGraphHeader(x, 0, y, 0, w, h);
					break;
#endif
				case "M-FavourableGems":
					BuildCompactLayout(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "S-FavourableGems":
					PrintShortFavourableGems(x, 0, y, 0, w, h);
					break;
				case "M-GemSelectionPrediction":
					PrintMobileGemSelectionPrediction(x, 0, y, 0, w, h);
					break;
#endif
				case "S-GemSelectionPrediction":
					BuildPrintLayout(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "S-StoneSelectionHeader":
					PrintShortStoneSelectionHeader(x, 0, y, 0, w, h);
					break;
#endif
				case "M-GemSelectionPrediction-I":
					DrawGemsTable(x, 0, y, 0, w, h);
					break;
				case "GemWearingIntroHeader":
					DrawRemediesHeading(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "GemWearingIntro":
				case "M-GemWearingIntro":
					PrintGemWearingIntro(x, 0, y, 0, w, h);
					break;
#endif
				case "GemRemedieTextHeader":
					AddRemediesSection(x, 0, y, 0, w, h);
					break;
				case "GemRemedieText":
				case "M-GemRemedieText":
				case "S-GemRemedieText":
					AddGemRemediesText(x, 0, y, 0, w, h);
					break;
				case "SadesatiPeriodTextHeader":
					DrawOptionTitle(x, 0, y, 0, w, h);
					break;
				case "SadesatiPeriodText":
				case "M-SadesatiPeriodText":
					DrawConsiderText(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "GemStoneNak":
					PrintGemStoneNak(x, 0, y, 0, w, h);
					break;
				case "M-GemStoneNak":
					PrintMobileGemStoneNak(x, 0, y, 0, w, h);
					break;
#endif
				case "M-GemStoneNakshatra":
					BuildStoneGridLayout(x, 0, y, 0, w, h);
					break;
				case "GemStoneMantra":
					BuildMantraGridLayout(x, 0, y, 0, w, h);
					break;
				case "M-GemStoneMantra":
					BuildCompactGridLayout(x, 0, y, 0, w, h);
					break;
				case "SadesatiRemedieHeader":
					DrawSadeSatiHeading(x, 0, y, 0, w, h);
					break;
				case "SadeSatiPrediction":
					DrawSadeSatiRemediesFlowing(x, 0, y, 0, w, h);
					break;
				case "M-SadeSatiPrediction":
				case "S-SadeSatiPrediction":
					DrawSadeSatiRemedies(x, 0, y, 0, w, h);
					break;
				case "SadeSatiPeriod":
					BuildSadeSatiGrid(x, 0, y, 0, w, h);
					break;
				case "SadeSatiPeriod3":
					RenderSadeSatiTable(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "M-SadeSatiPeriod":
					PrintMobileSadeSatiPeriod(x, 0, y, 0, w, h);
					break;
#endif
				case "S-SadeSatiPeriod":
					RenderSadeSatiDetails(x, 0, y, 0, w, h);
					break;
				case "S-SadeSatiPeriodHeader":
					RenderSadeSatiPeriod(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "ManglikVicharPrediction":
				case "M-ManglikVicharPrediction":
					PrintManglikVicharPrediction(x, 0, y, 0, w, h);
					break;
				case "ManglikVicharHeader":
					PrintManglikVicharHeader(x, 0, y, 0, w, h);
					break;
				case "KaalSarpYogaPrediction":
				case "M-KaalSarpYogaPrediction":
					PrintKaalSarpYogaPrediction(x, 0, y, 0, w, h);
					break;
				case "KaalSarpYogaHeader":
					PrintKaalSarpYogaHeader(x, 0, y, 0, w, h);
					break;
				case "FavourablePointsTextHeader":
					PrintFavourablePointsTextHeader(x, 0, y, 0, w, h);
					break;
				case "FavourablePointsText":
				case "M-FavourablePointsPrediction-I":
					PrintFavourablePointsText(x, 0, y, 0, w, h);
					break;
				case "FavourablePoints":
					PrintFavourablePoints(x, 0, y, 0, w, h);
					break;
				case "M-FavourablePointsPrediction-II":
					PrintMobileFavourablePointsPrediction2(x, 0, y, 0, w, h);
					break;
				case "S-FavourablePointsPrediction-II":
					PrintShortFavourablePointsPrediction2(x, 0, y, 0, w, h);
					break;
#endif
				case "YogaPredictionHeader":
					RenderPopularYogas(x, 0, y, 0, w, h);
					break;
				case "YogaPrediction":
					RenderYogaPredictionWithColors(x, 0, y, 0, w, h);
					break;
				case "M-YogaPrediction":
					RenderYogaPredictionPlain(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "NakshatraPrediction":
					PrintNakshatraPrediction(x, 0, y, 0, w, h);
					break;
				case "M-NakshatraPrediction":
					PrintMobileNakshatraPrediction(x, 0, y, 0, w, h);
					break;
				case "NakshatraReadingHeader":
					PrintNakshatraReadingHeader(x, 0, y, 0, w, h);
					break;
				case "OnBirthPredictionHeader":
					PrintOnBirthPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "OnBirthPrediction":
					PrintOnBirthPrediction(x, 0, y, 0, w, h);
					break;
				case "RudrakshPredictionHeader":
					PrintRudrakshPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "RudrakshPrediction":
					PrintRudrakshPrediction(x, 0, y, 0, w, h);
					break;
				case "SadesatiPrediction":
					PrintSadesatiPrediction(x, 0, y, 0, w, h);
					break;
				case "SadesatiPredictionHeader":
					PrintSadesatiPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "LuckyStonePredictionHeader":
					PrintLuckyStonePredictionHeader(x, 0, y, 0, w, h);
					break;
				case "LuckyStonePrediction":
					PrintLuckyStonePrediction(x, 0, y, 0, w, h);
					break;
				case "M0BirthDetails":
					// Matching Template Page 0
					PrintMatchBirthDetails(x, 0, y, 0, w, h);
					break;
				case "M0PlanetDegree":
					PrintMatchPlanetDegree(x, 0, y, 0, w, h);
					break;
				case "M0Ashtakoot":
					PrintMatchAshtakoot(x, 0, y, 0, w, h);
					break;
				case "M0ManglikMatch":
					PrintMatchManglik(x, 0, y, 0, w, h);
					break;
				case "MatchPredictionHeader":
					PrintMatchPredictionHeader(x, 0, y, 0, w, h);
					break;
#endif
				case "MatchingPrediction":
				case "M-MatchingPrediction":
					RenderPrediction(x, 0, y, 0, w, h);
					break;
				case "MDetailsHeader":
					RenderPrediction2(x, 0, y, 0, w, h);
					break;
				case "MDetails":
				case "M-MDetailsPrediction":
					RenderPredictionWrapped(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "M1Avakhada":
					PrintMatchAvakhada(x, 0, y, 0, w, h);
					break;
				case "M1PlanetaryHeader":
					PrintMatchPlanetaryHeader(x, 0, y, 0, w, h);
					break;
				case "AshtakootPrediction":
				case "M-AshtakootPrediction":
					PrintAshtakootPrediction(x, 0, y, 0, w, h);
					break;
				case "AshtakootMatchingPrediction":
					PrintAshtakootMatchingPrediction(x, 0, y, 0, w, h);
					break;
				case "AshtakootGuna":
					// Ashtakoot Matching Guna 
					PrintAshtakootGuna(x, 0, y, 0, w, h);
					break;
				case "AshtakootGraph":
					// Graph on Ashtakoot Matching Points 
					PrintAshtakootGraph(x, 0, y, 0, w, h);
					break;
				case "M-AshtakootGuna":
					// M-Ashtakoot Matching Guna 
					PrintMobileAshtakootGuna(x, 0, y, 0, w, h);
					break;
#endif
				case "MFiveFoldFriendship":
					// Matching-Five-Fold Friendship 
					RenderFriendshipTable(x, 0, y, 0, w, h);
					break;
				case "MSodyaPindas":
					// Matching-Sodypindas 
					BuildAshtakVargaGrid3(x, 0, y, 0, w, h);
					break;
				case "MBeforeRed":
					// Matching-Before Reduction 
					RenderAshtakvargaTable(x, 0, y, 0, w, h);
					break;
				case "MFavourablePoints":
					// Matching-Favourable Points 
					BuildFavourablePointsGrid(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "MRemedieGemsSelection":
					PrintMatchRemedieGemsSelection(x, 0, y, 0, w, h);
					break;
				case "MKaalSarpYoga":
					// Matching-Kalsarpa Yoga 
					PrintMatchKaalSarpYoga(x, 0, y, 0, w, h);
					break;
				case "MNumPrediction":
					// Matching on Numerology 
					PrintMatchNumPrediction(x, 0, y, 0, w, h);
					break;
				case "MNavamsaPrediction":
					// Matching by Navamsa Prediction 
					PrintMatchNavamsaPrediction(x, 0, y, 0, w, h);
					break;
				case "MPlanetReadingHeader":
					// Matching by Planet Prediction 
					PrintMatchPlanetReadingHeader(x, 0, y, 0, w, h);
					break;
				case "MPlanetReading":
					// Matching on Planet Prediction 
					PrintMatchPlanetReading(x, 0, y, 0, w, h);
					break;
				case "MHouseReading":
					// Matching on House Prediction 
					PrintMatchHouseReading(x, 0, y, 0, w, h);
					break;
				case "MNakshatraPhal":
					// Matching on Nakshatra Prediction 
					PrintMatchNakshatraPhal(x, 0, y, 0, w, h);
					break;
				case "MRashiPhalHeader":
					// Matching by Rashi Prediction 
					PrintMatchRashiPhalHeader(x, 0, y, 0, w, h);
					break;
				case "MRashiPhal":
					// Matching by Rashi Prediction 
					PrintMatchRashiPhal(x, 0, y, 0, w, h);
					break;
				case "MPayaVicharHeader":
					// Matching on Paya Vichar  
					PrintMatchPayaVicharHeader(x, 0, y, 0, w, h);
					break;
				case "MPayaVichar":
					// Matching on Paya Vichar
					PrintMatchPayaVichar(x, 0, y, 0, w, h);
					break;
				case "MGanaReadingHeader":
					// Matching by Gana 
					PrintMatchGanaReadingHeader(x, 0, y, 0, w, h);
					break;
				case "MGanaReading":
					// Matching on Gana 
					PrintMatchGanaReading(x, 0, y, 0, w, h);
					break;
				case "MYoniReadingHeader":
					// Matching by Yoni 
					PrintMatchYoniReadingHeader(x, 0, y, 0, w, h);
					break;
				case "MYoniReading":
					// Matching on Yoni 
					PrintMatchYoniReading(x, 0, y, 0, w, h);
					break;
				case "MMahaDashaReading":
					// Matching-MahaDasha 
					PrintMatchMahaDashaReading(x, 0, y, 0, w, h);
					break;
				case "MAstroGraph":
					// Matching by AstroGraph 
					PrintMatchAstroGraph((Convert.ToByte(Datas[2])), (Convert.ToByte(Datas[3])), x, 0, y, 0, w, h);
					break;
				case "MPanchang":
					PrintMatchPanchang(x, 0, y, 0, w, h);
					break;
				case "M4PlanetDegree":
					// M - Degree Fast
					PrintMatchPlanetDegreeFast(x, 0, y, 0, w, h);
					break;
				case "MatchAyanamsa":
					PrintMatchAyanamsa(x, 0, y, 0, w, h);
					break;
				case "MatchChalitDegree":
					PrintMatchChalitDegree(x, 0, y, 0, w, h);
					break;
				case "MatchTaraChakra":
					PrintMatchTaraChakra(x, 0, y, 0, w, h);
					break;
				case "MatchAshtakootMatchingHeader":
					PrintMatchAshtakootMatchingHeader(x, 0, y, 0, w, h);
					break;
				case "SaiLKBorderHeading":
					PrintSaiLkBorderHeading(x, 0, y, 0, w, h);
					break;
				case "LKBorderHeading":
					// Lal Kitab Border Heading
					PrintLkBorderHeading(x, 0, y, 0, w, h);
					break;
#endif
				case "LKGaneshShloka":
					// Lal Kitab Ganesh Matra
					DrawHindiTitle(x, 0, y, 0, w, h);
					break;
				case "LKShubhLaabh":
					// Lal Kitab shubh Laabh
					DrawSymbolColumns(x, 0, y, 0, w, h);
					break;
				case "LKGaneshPhoto":
					// Lal Kitab Ganesh photo
					DrawGaneshImage(x, 0, y, 0, w, h);
					break;
				case "LKHoroHeader":
					// Lal Kitab Horo Header
					AddLkHeader(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "LKTopHead":
					PrintLkTopHead(x, 0, y, 0, w, h);
					break;
#endif
				case "SaiLKTopHead":
					AddLalKitabSpecial(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "LKHindiHead":
					PrintLkHindiHead(x, 0, y, 0, w, h);
					break;
				case "LKPlanetDegree":
					PrintLkPlanetDegree(x, 0, y, 0, w, h);
					break;
				case "M-LKPlanetDegree-I":
					PrintMobileLkPlanetDegree1(x, 0, y, 0, w, h);
					break;
				case "M-LKPlanetDegree-II":
					PrintMobileLkPlanetDegree2(x, 0, y, 0, w, h);
					break;
				case "LKHousePositionHeader":
					PrintLkHousePositionHeader(x, 0, y, 0, w, h);
					break;
#endif
				case "LKHousePosition":
					BuildHouseGrid(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "M-LKHousePosition-I":
					PrintMobileLkHousePosition1(x, 0, y, 0, w, h);
					break;
				case "M-LKHousePosition-II":
					PrintMobileLkHousePosition2(x, 0, y, 0, w, h);
					break;
#endif
				case "LKFriendship":
					BuildFriendshipGridLk(x, 0, y, 0, w, h);
					break;
				case "M-LKFriendship":
					BuildFriendshipGrid(x, 0, y, 0, w, h);
					break;
				case "LKGrahRasiPhal":
					BuildGrahaRashiGrid(x, 0, y, 0, w, h);
					break;
				case "M-LKGrahRasiPhal":
					BuildGrahaRashiTable(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "LKVarshYearHeader":
					PrintLkVarshYearHeader(x, 0, y, 0, w, h);
					break;
				case "SaiLKVarshYearHeader":
					PrintSaiLkVarshYearHeader(x, 0, y, 0, w, h);
					break;
				case "LKVarshPlanet":
					PrintLkVarshPlanet(x, 0, y, 0, w, h);
					break;
				case "LKVarshHouse":
					PrintLkVarshHouse(x, 0, y, 0, w, h);
					break;
				case "M-LKVarshHouse":
					PrintMobileLkVarshHouse(x, 0, y, 0, w, h);
					break;
#endif
				case "LKVarshCurrentAgeHeader":
					DrawHeaderWithYear(x, 0, y, 0, w, h);
					break;
				case "LKDebtsPredictionHeader":
					PrintDebtsSection(x, 0, y, 0, w, h);
					break;
				case "LKDebtsPrediction":
				case "M-LKDebtsPrediction":
					PrintDebtsDetail(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "SaiLKDebtsPrediction":
					PrintSaiLkDebtsPrediction(x, 0, y, 0, w, h);
					break;
				case "SaiLKDebtsPredictionHeader":
					PrintSaiLkDebtsPredictionHeader(x, 0, y, 0, w, h);
					break;
#endif
				case "LKPlanetaryPredictionHeader":
					PrintLalkitabSection(x, 0, y, 0, w, h);
					break;
				case "LKPlanetaryPrediction":
				case "M-LKPlanetaryPrediction":
					PrintReadingsDetail(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "SaiLKPlanetaryPredictionHeader":
					PrintSaiLkPlanetaryPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "SaiLKPlanetaryPrediction":
					PrintSaiLkPlanetaryPrediction(x, 0, y, 0, w, h);
					break;
#endif
				case "LKTevaHeader":
					DrawTevaName(x, 0, y, 0, w, h);
					break;
				case "LKTeva":
				case "M-LKTeva":
					DrawTevaDetails(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "SaiLKTeva":
					PrintSaiLkTeva(x, 0, y, 0, w, h);
					break;
#endif
				case "LKVarshChartsHeader":
					DrawHeadingOne(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "SaiLKVarshChartsHeader":
					PrintSaiLkVarshChartsHeader(x, 0, y, 0, w, h);
					break;
#endif
				case "LKVarshPredictionHeader":
					DrawVarshHeader(x, 0, y, 0, w, h);
					break;
				case "LKVarshPrediction":
				case "M-LKVarshPrediction":
					DrawVarshReadings(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "SaiLKVarshPredictionHeader":
					PrintSaiLkVarshPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "SaiLKVarshPrediction":
					PrintSaiLkVarshPrediction(x, 0, y, 0, w, h);
					break;
#endif
				case "LKNotePredictionHeader":
					DrawNoteHeading(x, 0, y, 0, w, h);
					break;
				case "LKNotePrediction":
				case "M-LKNotePrediction":
					DrawNotes(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "SaiLKNotesHeader":
					PrintSaiLkNotesHeader(x, 0, y, 0, w, h);
					break;
				case "SaiLKNotePrediction":
					PrintSaiLkNotePrediction(x, 0, y, 0, w, h);
					break;
#endif
				case "SaiLKPrecautionPrediction":
					// Sai Lal Kitab Precaution Predictions
					AddLkSaiSection(w, h);
					break;
				case "SaiLKIntroduction":
					AddLkVarshReading(x, 0, y, 0, w, h);
					break;
				case "LKIntroductionHeader":
					DrawSpecialPrediction(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "LKIntroduction":
				case "M-LKIntroduction":
					PrintLkIntroduction(x, 0, y, 0, w, h);
					break;
				case "LKRatnaIntoductionHeader":
					PrintLkRatnaIntroductionHeader(x, 0, y, 0, w, h);
					break;
				case "LKRatnaIntroduction":
					PrintLkRatnaIntroduction(x, 0, y, 0, w, h);
					break;
				case "NumRadicalHeader":
					PrintNumRadicalHeader(x, 0, y, 0, w, h);
					break;
#endif
				case "NumRadical":
					BuildNumerologyGrid(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "NumYantra":
					PrintNumYantra(x, 0, y, 0, w, h);
					break;
				case "NumPredictionHeader":
					// Numerology Prediction
					PrintNumPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "NumPrediction":
				case "M-NumPrediction":
					PrintNumPrediction(x, 0, y, 0, w, h);
					break;
				case "NumNamePredictionHeader":
					PrintNumNamePredictionHeader(x, 0, y, 0, w, h);
					break;
				case "NumNamePrediction":
				case "M-NumNamePrediction":
					PrintNumNamePrediction(x, 0, y, 0, w, h);
					break;
#endif
				case "NumRemediesPredictionHeader":
					AddNumRemediesSection(x, 0, y, 0, w, h);
					break;
				case "NumRemediePrediction":
				case "M-NumRemediePrediction":
					BuildNumerologyRemedies(x, 0, y, 0, w, h);
					break;
				case "NumGraph":
					AddBarGraph(x, 0, y, 0, w, h);
					break;
				case "NumerologyLifeGraphTextHeader":
					AddNumerologyHeader(x, 0, y, 0, w, h);
					break;
				case "NumGraphText":
				case "M-NumGraphText":
					AddNumGraphText(x, 0, y, 0, w, h);
					break;
				case "NumAgeYear":
					AddNumerologyTable(x, 0, y, 0, w, h);
					break;
				case "HoraryAnalysis":
					BuildHoraryLayout(x, 0, y, 0, w, h);
					break;
				case "M-HoraryAnalysis":
					BuildHoraryPrintLayout(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "HoraryPrediction":
					PrintHoraryPrediction(x, 0, y, 0, w, h);
					break;
				case "VBirthDetail":
					PrintVarshBirthDetail(x, 0, y, 0, w, h);
					break;
				case "VAvakhada":
					PrintVarshAvakhada(x, 0, y, 0, w, h);
					break;
				case "VPlanetDegree":
					PrintVarshPlanetDegree(x, 0, y, 0, w, h);
					break;
				case "M-VPlanetDegNatal":
					PrintMobileVarshPlanetDegNatal(x, 0, y, 0, w, h);
					break;
				case "M-VPlanetDegProgressed":
					PrintMobileVarshPlanetDegProgressed(x, 0, y, 0, w, h);
					break;
				case "VHarshaBala":
					PrintVarshHarshaBala(x, 0, y, 0, w, h);
					break;
				case "M-VHarshaBala":
					PrintMobileVarshHarshaBala(x, 0, y, 0, w, h);
					break;
				case "VPanchvargeeyaBala":
					PrintVarshPanchvargeeyaBala(x, 0, y, 0, w, h);
					break;
				case "VVarsheshwar":
					PrintVarshVarsheshwar(x, 0, y, 0, w, h);
					break;
				case "VFriendship":
					PrintVarshFriendship(x, 0, y, 0, w, h);
					break;
				case "M-VFriendship":
					PrintMobileVarshFriendship(x, 0, y, 0, w, h);
					break;
				case "VDwadasvarga":
					PrintVarshDwadasvarga(x, 0, y, 0, w, h);
					break;
				case "M-VDwadasvarga":
					PrintMobileVarshDwadasvarga(x, 0, y, 0, w, h);
					break;
				case "VDwadasvargeeya":
					PrintVarshDwadasvargeeya(x, 0, y, 0, w, h);
					break;
				case "M-VDwadasvargeeya":
					PrintMobileVarshDwadasvargeeya(x, 0, y, 0, w, h);
					break;
				case "VSahamText":
				case "M-VSahamText":
					PrintVarshSahamText(x, 0, y, 0, w, h);
					break;
				case "VSahamPage1":
					PrintVarshSahamPage1(x, 0, y, 0, w, h);
					break;
				case "M-VSahamPage1":
					PrintMobileVarshSahamPage1(x, 0, y, 0, w, h);
					break;
				case "VSahamPage2":
					PrintVarshSahamPage2(x, 0, y, 0, w, h);
					break;
				case "M-VSahamPage2":
					PrintMobileVarshSahamPage2(x, 0, y, 0, w, h);
					break;
				case "VSahamHeader":
					PrintVarshSahamHeader(x, 0, y, 0, w, h);
					break;
				case "VarsheshPredictionHeader":
					// Varshesh Prediction
					PrintVarsheshPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "VarsheshPrediction":
				case "M-VarsheshPrediction":
					PrintVarsheshPrediction(x, 0, y, 0, w, h);
					break;
				case "MunthaPredictionHeader":
					// Muntha Prediction
					PrintMunthaPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "MunthaPrediction":
				case "M-MunthaPrediction":
					PrintMunthaPrediction(x, 0, y, 0, w, h);
					break;
				case "MuntheshPredictionHeader":
					PrintMuntheshPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "MuntheshPrediction":
				case "M-MuntheshPrediction":
					PrintMuntheshPrediction(x, 0, y, 0, w, h);
					break;
				case "VarshLagneshPredictionHeader":
					// Varsh Lagnesh Prediction
					PrintVarshLagneshPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "VarshLagneshPrediction":
				case "M-VarshLagneshPrediction":
					PrintVarshLagneshPrediction(x, 0, y, 0, w, h);
					break;
				case "VYogaPredictionHeader":
					PrintVarshYogaPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "VYogaPrediction":
				case "M-VYogaPrediction":
					PrintVarshYogaPrediction(x, 0, y, 0, w, h);
					break;
				case "VMonthPlnDeg":
					PrintVarshMonthPlanetDegree(x, 0, y, 0, w, h);
					break;
#endif
				case "VMonthNumber":
				case "M-VMonthNumber":
					BuildMonthlyGrid(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "VMonthPred":
				case "M-VMonthPred":
					PrintVarshMonthPrediction(x, 0, y, 0, w, h);
					break;
				case "V12MonthPredictionHeader":
					PrintVarsh12MonthPredictionHeader(x, 0, y, 0, w, h);
					break;
				case "V12MonthPrediction":
				case "M-V12MonthPrediction":
					PrintVarsh12MonthPrediction(x, 0, y, 0, w, h);
					break;
				case "MuCategoryHeader":
					// Muhurta..
					PrintMuhurtaCategoryHeader(x, 0, y, 0, w, h);
					break;
				case "MuFromToDateTime":
					// Muhurta F to T 
					PrintMuhurtaFromToDateTime(x, 0, y, 0, w, h);
					break;
				case "MuCityDetails":
					// Muhurta CityName
					PrintMuhurtaCityDetails(x, 0, y, 0, w, h);
					break;
				case "NativeBirthHeader":
					// Muhurta NativeBirthHeader
					PrintNativeBirthHeader(x, 0, y, 0, w, h);
					break;
				case "Native1BirthDetails":
					// Muhurta Native1BirthDetails
					PrintNative1BirthDetails(x, 0, y, 0, w, h);
					break;
				case "M-Native1BirthDetails":
					// Muhurta Native1BirthDetails - Mobile
					PrintMobileNative1BirthDetails(x, 0, y, 0, w, h);
					break;
				case "Native2BirthDetails":
					// Matching Native2BirthDetails
					PrintNative2BirthDetails(x, 0, y, 0, w, h);
					break;
				case "M-Native2BirthDetails":
					// Matching Native2BirthDetails - Mobile
					PrintMobileNative2BirthDetails(x, 0, y, 0, w, h);
					break;
#endif
				case "MuBestTimes":
					// Muhurta Auspicious Date
					BuildMuhurtaTable(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "M-MuBestTimes":
					// Muhurta Auspicious Date
					PrintMobileMuhurtaBestTimes(x, 0, y, 0, w, h);
					break;
				case "AuspiciousDateHeader":
					// AuspiciousDateHeader
					PrintAuspiciousDateHeader(x, 0, y, 0, w, h);
					break;
				case "MuGraph":
					// Muhurta Graph Analysis
					PrintMuhurtaGraph(x, 0, y, 0, w, h);
					break;
				case "M-MuGraph":
					// Muhurta Graph Analysis - Mobile
					PrintMobileMuhurtaGraph(x, 0, y, 0, w, h);
					break;
				case "MuBestTimesOnADay":
					// Muhurta On A Day
					PrintMuhurtaBestTimesOnADay(x, 0, y, 0, w, h);
					break;
				case "M-MuBestTimesOnADay":
					// Muhurta On A Day - Mobile..
					PrintMobileMuhurtaBestTimesOnADay(x, 0, y, 0, w, h);
					break;
				case "AuspiciousTimeHeader":
					// AuspiciousTimeHeader
					PrintAuspiciousTimeHeader(x, 0, y, 0, w, h);
					break;
				case "MuBestTimesOnADayHeader":
					// AuspiciousTimeHeader On A Day Header
					PrintMuhurtaBestTimesOnADayHeader(x, 0, y, 0, w, h);
					break;
				case "MuTimeKundli":
					PrintMuhurtaTimeKundli((Convert.ToByte(Datas[2])), (Convert.ToByte(Datas[3])), x, 0, y, 0, w, h);
					break;
				case "MuTimeGraph":
					PrintMuhurtaTimeGraph(x, 0, y, 0, w, h);
					break;
#endif
				case "MuGradeDetails":
					BuildGradeGrid(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "MuhurtaReport":
					PrintMuhurtaReport(x, 0, y, 0, w, h);
					break;
#endif
				case "MuReport0":
					BuildPrintPages(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "MuReport1":
					PrintMuhurtaReport1(x, 0, y, 0, w, h);
					break;
				case "MuReport2":
					PrintMuhurtaReport2(x, 0, y, 0, w, h);
					break;
				case "MuMaleFemaleReport":
					PrintMuhurtaMaleFemaleReport(x, 0, y, 0, w, h);
					break;
				case "MuReport3":
					PrintMuhurtaReport3(x, 0, y, 0, w, h);
					break;
				case "MuReport4":
					PrintMuhurtaReport4(x, 0, y, 0, w, h);
					break;
				case "MuReport_FP":
					PrintMuhurtaReportFp(x, 0, y, 0, w, h);
					break;
				case "MuImportant_FP":
					PrintMuhurtaImportantFp(x, 0, y, 0, w, h);
					break;
				case "MuTribalShuddhi_FP":
					PrintMuhurtaTribalShuddhiFp(x, 0, y, 0, w, h);
					break;
				case "MuImportant_Calendar":
					PrintMuhurtaImportantCalendar(x, 0, y, 0, w, h);
					break;
				case "MuTribalShuddhi_FS":
					PrintMuhurtaTribalShuddhiFs(x, 0, y, 0, w, h);
					break;
				case "MuReport_FS":
					PrintMuhurtaReportFs(x, 0, y, 0, w, h);
					break;
				case "MuImportant_FS":
					PrintMuhurtaImportantFs(x, 0, y, 0, w, h);
					break;
				case "PanchMuhurtaMF":
					PrintPanchMuhurtaMaleFemale(x, 0, y, 0, w, h);
					break;
				case "PanchImportantMuhurta":
					PrintPanchImportantMuhurta(x, 0, y, 0, w, h);
					break;
				case "PanchImportantMuhurta1":
					PrintPanchImportantMuhurta1(x, 0, y, 0, w, h);
					break;
				case "PanchImportantMuhurta2":
					PrintPanchImportantMuhurta2(x, 0, y, 0, w, h);
					break;
				case "PanchMarriageMu":
					PrintPanchMarriageMuhurta(x, 0, y, 0, w, h);
					break;
				case "AstroGraph":
					PrintAstroGraph((Convert.ToByte(Datas[2])), (Convert.ToByte(Datas[3])), x, 0, y, 0, w, h);
					break;
				case "AstroHealth":
				case "AstroFinance":
				case "AstroEmotion":
					// The topic graphs also read Datas[4], so these templates need five fields.
					PrintAstroGraphTopic((Convert.ToByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), x, 0, y, 0, w, h);
					break;
				case "AstroHealthHeader":
				case "AstroFinanceHeader":
				case "AstroEmotionHeader":
					PrintAstroGraphTopicHeader((Convert.ToInt32(Datas[4])), x, 0, y, 0, w, h);
					break;
				case "M-AstroGraph":
					PrintMobileAstroGraph((Convert.ToByte(Datas[2])), (Convert.ToByte(Datas[3])), x, 0, y, 0, w, h);
					break;
				case "AstroGraphNoteHeader":
					PrintAstroGraphNoteHeader(x, 0, y, 0, w, h);
					break;
				case "AstroGraphNote":
					PrintAstroGraphNote(x, 0, y, 0, w, h);
					break;
				case "AstroGraphNoteBottom":
					PrintAstroGraphNoteBottom(x, 0, y, 0, w, h);
					break;
				case "M-AstroGraphNoteBottom":
					PrintMobileAstroGraphNoteBottom(x, 0, y, 0, w, h);
					break;
				case "AstroGraphYearly":
					PrintAstroGraph((Convert.ToByte(Datas[2])), (Convert.ToByte(Datas[3])), x, 0, y, 0, w, h);
					break;
				case "MoonReport":
					PrintMoonReport(x, 0, y, 0, w, h);
					break;
				case "PlanetRetroCombustReportTemplate":
					PrintPlanetRetroCombustReport(x, 0, y, 0, w, h);
					break;
				case "PlanetEntryReportTemplate":
					PrintPlanetEntryReport(x, 0, y, 0, w, h);
					break;
				case "EphemeriesMoonReport":
					// Ephemeries - Moon Report
					PrintEphemerisMoonReport(x, 0, y, 0, w, h);
					break;
				case "EphemeriesNepaliMoonReport":
					// Ephemeries - Moon Report
					PrintEphemerisNepaliMoonReport(x, 0, y, 0, w, h);
					break;
#endif
				case "EphemeriesPlanetReportTemplate":
					// Ephemeries - EphemeriesPlanetReportTemplate
					BuildPanchangGrid(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "EphemeriesPlanetPunjabiBenReportTemplate":
					PrintEphemerisPlanetPunjabiBengaliReport(x, 0, y, 0, w, h);
					break;
				case "EphemeriesPlanetReport1Template":
					// Ephemeries - EphemeriesPlanetReport1Template
					PrintEphemerisPlanetReport1(x, 0, y, 0, w, h);
					break;
				case "EphemeriesPlanetTamilKeralaTemplate":
					PrintEphemerisPlanetTamilKerala(x, 0, y, 0, w, h);
					break;
				case "PanchangReport":
					// Ephemeries - Panchang Report
					PrintPanchangReport(x, 0, y, 0, w, h);
					break;
				case "RahuKaalReport":
					// Ephemeries - Rahu kaal Report
					PrintRahuKaalReport(x, 0, y, 0, w, h);
					break;
				case "RahuKaalReportMultipleCity":
					// Ephemeries - Rahu kaal Report Multiple City
					PrintRahuKaalReportMultipleCity(x, 0, y, 0, w, h);
					break;
				case "RahuKaalReportMultipleCity_FP":
					// Ephemeries - Rahu kaal Report Multiple City
					PrintRahuKaalReportMultipleCityFp(x, 0, y, 0, w, h);
					break;
				case "RahuKaalReportMultipleCity_FS":
					// Ephemeries - Rahu kaal Report Multiple City
					PrintRahuKaalReportMultipleCityFs(x, 0, y, 0, w, h);
					break;
				case "AscendantReport":
					// Ephemeries - Ascendant Report
					PrintAscendantReport(x, 0, y, 0, w, h);
					break;
				case "AscendantReportPortrait":
					// Ephemeries - Ascendant Report Portrait
					PrintAscendantReportPortrait(x, 0, y, 0, w, h);
					break;
				case "AscendantReportPortrait_FP":
					// Ephemeries - Ascendant Report Portrait
					PrintAscendantReportPortraitFp(x, 0, y, 0, w, h);
					break;
				case "AscendantReportPortrait_FS":
					// Ephemeries - Ascendant Report Portrait
					PrintAscendantReportPortraitFs(x, 0, y, 0, w, h);
					break;
#endif
				case "PanchangReport4TemplateHeader":
					BuildMonthPanel(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "PanchangReport4MonthTemplate":
					PrintPanchangReport4Month(x, 0, y, 0, w, h);
					break;
				case "SomBhaumShaniPradoshTemplate":
					PrintSomBhaumShaniPradosh(x, 0, y, 0, w, h);
					break;
#endif
				case "PanchSRSSReport":
					BuildSunriseGrid(x, 0, y, 0, w, h);
					break;
				case "PanchSROnLatitude":
					BuildSunTimesGrid(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "TenthHouseReport":
					// Ephemeries - TenthHouseReport
					PrintTenthHouseReport(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude":
					// Ephemeries - AscendantOnLatitude
					PrintAscendantOnLatitude(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude1":
					PrintAscendantOnLatitude1(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude2":
					PrintAscendantOnLatitude2(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude3":
					PrintAscendantOnLatitude3(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude4":
					PrintAscendantOnLatitude4(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude5":
					PrintAscendantOnLatitude5(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude6":
					PrintAscendantOnLatitude6(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude7":
					PrintAscendantOnLatitude7(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude8":
					PrintAscendantOnLatitude8(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude9":
					PrintAscendantOnLatitude9(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude10":
					PrintAscendantOnLatitude10(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude11":
					PrintAscendantOnLatitude11(x, 0, y, 0, w, h);
					break;
				case "AscEndingOnUjjainVsLat":
					// Ephemeries - AscEndingOnUjjainVsLat
					PrintAscEndingOnUjjainVsLat(x, 0, y, 0, w, h);
					break;
				case "AscEndingOnUjjainVsOthers":
					// Ephemeries - AscEndingOnUjjainVsOthers
					PrintAscEndingOnUjjainVsOthers(x, 0, y, 0, w, h);
					break;
				case "AscEndingDelhiVsOtherCity_FP":
					// Ephemeries - AscEndingDelhiVsOtherCity_FP
					PrintAscEndingDelhiVsOtherCityFp(x, 0, y, 0, w, h);
					break;
				case "Bhadra_FP":
					// Ephemeries - Bhadra_FP
					PrintBhadraFp(x, 0, y, 0, w, h);
					break;
				case "GandMoolPanchak_FP":
					// Ephemeries - GandMoolPanchak_FP
					PrintGandMoolPanchakFp(x, 0, y, 0, w, h);
					break;
				case "Bhadra_GandMoolHeader_FP":
					// Ephemeries - Bhadra_GandMoolHeader_FP
					PrintBhadraGandMoolHeaderFp(x, 0, y, 0, w, h);
					break;
				case "SarvarthSiddhiYoga_FP":
					// Ephemeries - SarvarthSiddhiYoga_FP
					PrintSarvarthSiddhiYogaFp(x, 0, y, 0, w, h);
					break;
#endif
				case "MasikParv_FP":
					// Ephemeries - MasikParv_FP
					RenderFestivalPanel(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "FestivalsVrat_FP":
					// Ephemeries - FestivalsVrat_FP
					PrintFestivalsVratFp(x, 0, y, 0, w, h);
					break;
#endif
				case "RasiEntryRetroCombust_FP":
					// Ephemeries - RasiEntryRetroCombust_FP
					BuildPanchangGrid2(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "AscEndingDelhiVsOtherCity_FS":
					// Ephemeries - AscEndingDelhiVsOtherCity_FS
					PrintAscEndingDelhiVsOtherCityFs(x, 0, y, 0, w, h);
					break;
				case "RasiEntryTemplate":
					// Ephemeries - RasiEntryTemplate
					PrintRasiEntry(x, 0, y, 0, w, h);
					break;
#endif
				case "PlanetRetroCombustTemplate":
					// Ephemeries - PlanetRetroCombustTemplate
					BuildRetroTable(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "Bhadra_FS":
					// Ephemeries - Bhadra_FS
					PrintBhadraFs(x, 0, y, 0, w, h);
					break;
				case "LagnaChart_FS":
					// Ephemeries - LagnaChart_FS
					PrintLagnaChartFs(x, 0, y, 0, w, h);
					break;
				case "LagnaChartDateHeader_FS":
					// Ephemeries - LagnaChartDateHeader_FS
					PrintLagnaChartDateHeaderFs(x, 0, y, 0, w, h);
					break;
				case "AscEndingDelhiVsOtherCity_JS":
					// Ephemeries - AscEndingDelhiVsOtherCity_JS
					PrintAscEndingDelhiVsOtherCityJs(x, 0, y, 0, w, h);
					break;
				case "AscEndingOnUjjainVsYear":
					// Ephemeries - AscEndingOnUjjainVsYear
					PrintAscEndingOnUjjainVsYear(x, 0, y, 0, w, h);
					break;
				case "AscEndingOnUjjainVsYear_JS":
					// Ephemeries - AscEndingOnUjjainVsYear_JS
					PrintAscEndingOnUjjainVsYearJs(x, 0, y, 0, w, h);
					break;
				case "AscEndingOnUjjainVsLat_JS":
					// Ephemeries - AscEndingOnUjjainVsLat_JS
					PrintAscEndingOnUjjainVsLatJs(x, 0, y, 0, w, h);
					break;
				case "TenthHouseReport_JS":
					// Ephemeries - TenthHouseReport_JS
					PrintTenthHouseReportJs(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude_JS":
					// Ephemeries - AscendantOnLatitude_JS
					PrintAscendantOnLatitudeJs(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude1_JS":
					PrintAscendantOnLatitude1Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude2_JS":
					PrintAscendantOnLatitude2Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude3_JS":
					PrintAscendantOnLatitude3Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude4_JS":
					PrintAscendantOnLatitude4Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude5_JS":
					PrintAscendantOnLatitude5Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude6_JS":
					PrintAscendantOnLatitude6Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude7_JS":
					PrintAscendantOnLatitude7Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude8_JS":
					PrintAscendantOnLatitude8Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude9_JS":
					PrintAscendantOnLatitude9Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude10_JS":
					PrintAscendantOnLatitude10Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude11_JS":
					PrintAscendantOnLatitude11Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude12_JS":
					PrintAscendantOnLatitude12Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude13_JS":
					PrintAscendantOnLatitude13Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude14_JS":
					PrintAscendantOnLatitude14Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude15_JS":
					PrintAscendantOnLatitude15Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude16_JS":
					PrintAscendantOnLatitude16Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude17_JS":
					PrintAscendantOnLatitude17Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude18_JS":
					PrintAscendantOnLatitude18Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude19_JS":
					PrintAscendantOnLatitude19Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude20_JS":
					PrintAscendantOnLatitude20Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude21_JS":
					PrintAscendantOnLatitude21Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude22_JS":
					PrintAscendantOnLatitude22Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude23_JS":
					PrintAscendantOnLatitude23Js(x, 0, y, 0, w, h);
					break;
				case "AscendantOnLatitude24_JS":
					PrintAscendantOnLatitude24Js(x, 0, y, 0, w, h);
					break;
				case "Panchang1Report":
					PrintPanchang1Report(x, 0, y, 0, w, h);
					break;
				case "Panchang2Report":
					PrintPanchang2Report(x, 0, y, 0, w, h);
					break;
				case "EphemeriesReport":
					PrintEphemerisReport(x, 0, y, 0, w, h);
					break;
				case "EphemeriesReport_FP":
					PrintEphemerisReportFp(x, 0, y, 0, w, h);
					break;
				case "EphemeriesReport_FS":
					PrintEphemerisReportFs(x, 0, y, 0, w, h);
					break;
				case "YearMonthHeader_FS":
					PrintYearMonthHeaderFs(x, 0, y, 0, w, h);
					break;
				case "NakSubLordReport":
					PrintNakSubLordReport(x, 0, y, 0, w, h);
					break;
				case "EphemeriesFestivalReportTemplate":
					PrintEphemerisFestivalReport(x, 0, y, 0, w, h);
					break;
				case "EphemeriesHeaderTemplate":
					PrintEphemerisHeader(x, 0, y, 0, w, h);
					break;
				case "EclipseTemplate":
					PrintEclipse(x, 0, y, 0, w, h);
					break;
				case "EkadashiFestivalReport":
					PrintEkadashiFestivalReport(x, 0, y, 0, w, h);
					break;
				case "SankrantiReport":
					PrintSankrantiReport(x, 0, y, 0, w, h);
					break;
				case "PurnimaReport":
					PrintPurnimaReport(x, 0, y, 0, w, h);
					break;
				case "SatyanarayanaVratReport":
					PrintSatyanarayanaVratReport(x, 0, y, 0, w, h);
					break;
				case "AmavasyaReport":
					PrintAmavasyaReport(x, 0, y, 0, w, h);
					break;
				case "GaneshChaturthiVratReport":
					PrintGaneshChaturthiVratReport(x, 0, y, 0, w, h);
					break;
				case "PradoshVratReport":
					PrintPradoshVratReport(x, 0, y, 0, w, h);
					break;
				case "KalashtamiVratReport":
					PrintKalashtamiVratReport(x, 0, y, 0, w, h);
					break;
				case "DurgashtamiVratReport":
					PrintDurgashtamiVratReport(x, 0, y, 0, w, h);
					break;
				case "ShivaratriVratReport":
					PrintShivaratriVratReport(x, 0, y, 0, w, h);
					break;
				case "PanchFestivalsList":
					PrintPanchFestivalsList(x, 0, y, 0, w, h);
					break;
				case "JainFestivals":
					PrintJainFestivals(x, 0, y, 0, w, h);
					break;
				case "JainAshtamiReport":
					PrintJainAshtamiReport(x, 0, y, 0, w, h);
					break;
				case "JainChodasReport":
					PrintJainChodasReport(x, 0, y, 0, w, h);
					break;
				case "RohiniVratReport":
					PrintRohiniVratReport(x, 0, y, 0, w, h);
					break;
				case "SikhaFestivals":
					PrintSikhFestivals(x, 0, y, 0, w, h);
					break;
				case "Jayanti":
					PrintJayanti(x, 0, y, 0, w, h);
					break;
				case "PanchImpFestivalsList":
					PrintPanchImportantFestivalsList(x, 0, y, 0, w, h);
					break;
				case "MuslimMonth":
					PrintMuslimMonth(x, 0, y, 0, w, h);
					break;
				case "MuslimFestivals":
					PrintMuslimFestivals(x, 0, y, 0, w, h);
					break;
				case "ChristianFestivals":
					PrintChristianFestivals(x, 0, y, 0, w, h);
					break;
#endif
				case "PanchBottom":
					AddHeaderBand(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "UserHeader":
					// User templates get the raw text. When it held "$" without "*#*", it has
					// already been read as layout settings above.
					PrintUserHeader(x, 0, y, 0, w, h, TextToPrint);
					break;
#endif
				case "UserPrediction":
					RenderPrediction(TextToPrint, x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "BorderHeadingForWeb":
					PrintBorderHeadingForWeb(x, 0, y, 0, w, h);
					break;
				case "FamilyChartHeader":
					PrintFamilyChartHeader(x, 0, y, 0, w, h);
					break;
				case "FamilyChartBirthDetails2":
					PrintFamilyChartBirthDetails2(x, 0, y, 0, w, h);
					break;
				case "FamilyChartBirthDetails4":
					PrintFamilyChartBirthDetails4(x, 0, y, 0, w, h);
					break;
				case "FamilyChartPlanetDegree2":
					PrintFamilyChartPlanetDegree2(x, 0, y, 0, w, h);
					break;
				case "FamilyChartPlanetDegree4":
					PrintFamilyChartPlanetDegree4(x, 0, y, 0, w, h);
					break;
				case "RowSeparator":
					PrintRowSeparator(x, 0, y, 0, w, h);
					break;
				case "ColSeparator":
					PrintColumnSeparator(x, 0, y, 0, w, h);
					break;
				case "FamilyChartPlanetDegree6":
					PrintFamilyChartPlanetDegree6(x, 0, y, 0, w, h);
					break;
				case "FamilyDasha-Vimshottari":
					PrintFamilyDasha((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // DashaTemplate
					break;
				case "FamilyLagnaChart":
				case "FamilyMoonChart":
				case "FamilyNavamsaChart":
					PrintFamilyChart((Convert.ToByte(Datas[2])), chartStyle, x, 0, y, 0, w, h);
					break;
#endif
				case "TevaHindiText":
					AddBirthDetailsBlock(x, 0, y, 0, w, h);
					break;
				case "LagnaPatrikaHindiText":
					BuildPatrika(x, 0, y, 0, w, h);
					break;
				case "LagnaPatrikaHindiTextBottom":
					DrawPanchangPage(x, 0, y, 0, w, h);
					break;
				case "MuBaanTelMale":
					DrawFirstNameRow(x, 0, y, 0, w, h);
					break;
				case "MuBaanTelFemale":
					DrawSecondNameRow(x, 0, y, 0, w, h);
					break;
				case "Chart-LagnaPatrika":
					DrawLagnaChart((Convert.ToByte(Datas[2])), chartStyle, x, 0, y, 0, w, h);
					break;
				case "MuLagnaPatrikaHeader":
					DrawHeaderLabel(x, 0, y, 0, w, h);
					break;
				case "MuGaneshMantraHeader":
					DrawGaneshaFemaleLabel(x, 0, y, 0, w, h);
					break;
				case "MuGaneshInvitationMantraHeader":
					DrawGaneshaMaleLabel(x, 0, y, 0, w, h);
					break;
				case "MuLagnaPatrikaSanjoyaMale":
					DrawSanjoyaMale(x, 0, y, 0, w, h);
					break;
				case "MuLagnaPatrikaSanjoyaFemale":
					DrawSanjoyaFemale(x, 0, y, 0, w, h);
					break;
				case "MuhurtaTextFixed":
					BuildNoteBox(w, h);
					break;

				case "TevaHLagnaChart":
				case "TevaHMoonChart":
					AddChartBlock((Convert.ToByte(Datas[2])), chartStyle, x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "Vimshottari-2DashaTemplate":
				case "Yogini-2DashaTemplate":
					PrintTwoDasha((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // 2 Dasha templates
					break;
				case "Vimshottari-Antar2DashaTemplate":
				case "Yogini-Antar2DashaTemplate":
				case "Char-Antar2DashaTemplate":
					PrintTwoAntarDasha((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // 2 Antar Dasha templates
					break;
				case "H7Vimshottari-Antar2DashaTemplate":
				case "H7Yogini-Antar2DashaTemplate":
				case "H7Char-Antar2DashaTemplate":
					PrintH7TwoAntarDasha((Convert.ToSByte(Datas[2])), (Convert.ToByte(Datas[3])), (Convert.ToInt32(Datas[4])), (Convert.ToByte(Datas[5])), x, 0, y, 0, w, h); // 2 Antar Dasha templates
					break;
				case "H9BirthDetails2":
					PrintH9BirthDetails2(x, 0, y, 0, w, h);
					break;
#endif
				case "Mandi":
					AddMandiSection(x, 0, y, 0, w, h);
					break;
				case "Fortuna":
					AddKpSection(x, 0, y, 0, w, h);
					break;
				case "Gulika":
					AddUpagrahaSection(x, 0, y, 0, w, h);
					break;
#if TEMPLATES_NOT_IN_SOURCE
				case "H4PlanetDegree":
					PrintH4PlanetDegree(x, 0, y, 0, w, h);
					break;
				case "H4PlanetDegreeTransit":
					PrintH4PlanetDegreeTransit(x, 0, y, 0, w, h);
					break;
				case "Image":
					PrintImage(x, 0, y, 0, w, h);
					break;
				case "EndPage":
					PrintEndPage(x, 0, y, 0, w, h);
					break;
				case "NameHeader":
					PrintNameHeader(x, 0, y, 0, w, h); // page header
					break;
				case "NameHeaderWhite":
					PrintNameHeaderWhite(x, 0, y, 0, w, h);
					break;
				case "PageNo":
					PrintPageNo(x, 0, y, 0, w, h); // Page No
					break;
				case "Text":
					PrintText(x, 0, y, 0, w, h, TextToPrint); // Text
					break;
				case "LineColumn":
					PrintLineColumn(x, 0, y, 0, w, h); // Line
					break;
				case "LineRow":
					PrintLineRow(x, 0, y, 0, w, h); // Line
					break;
				case "Rectangle":
					PrintRectangle(x, 0, y, 0, w, h); // Rectangle
					break;
				case "DateOfBirth":
					PrintDateOfBirth(x, 0, y, 0, w, h); // Date of Birth Select
					break;
				case "TimeOfBirth":
					PrintTimeOfBirth(x, 0, y, 0, w, h); // Time of Birth Select
					break;
				case "PlaceOfBirth":
					PrintPlaceOfBirth(x, 0, y, 0, w, h); // Place of Birth Select
					break;
				case "DateTimePlaceDetails":
					PrintDateTimePlaceDetails(x, 0, y, 0, w, h); // DateTimePlaceOFBirth Details
					break;
				case "PrintDateWhite":
					PrintDateWhite(x, 0, y, 0, w, h); // Print Date
					break;
				case "SrNoWhite":
					PrintSrNoWhite(x, 0, y, 0, w, h); // Page Number Select
					break;
				case "DisclaimerHeader":
					PrintDisclaimerHeader(x, 0, y, 0, w, h); // Page Header And Content...
					break;
				case "Disclaimer":
					PrintDisclaimer(x, 0, y, 0, w, h); // Page Header And Content...
					break;
				case "ModelContent":
					PrintModelContent(x, 0, y, 0, w, h); // Page Header And Content...
					break;
				case "PageStartModelName":
					PrintPageStartModelName(x, 0, y, 0, w, h); // Page Header And Content...
					break;
				case "TextOnPageName":
					PrintTextOnPageName(x, 0, y, 0, w, h); // Text...
					break;
				case "HeaderOnPageName":
					PrintHeaderOnPageName(x, 0, y, 0, w, h); // Header...
					break;
				case "PageIndex":
					PrintPageIndex(x, 0, y, 0, w, h); // Text...
					break;
				case "PageIndexHeader":
					PrintPageIndexHeader(x, 0, y, 0, w, h); // Text...
					break;
#endif
				default:
					break;
				}
			}
			// The active data set is cleared after every template, so a section drawn outside this
			// method cannot pick up the last person's chart by accident.
			LeoCalc.GlobalFunction.ActiveSet = null;
			// Restores the column mode saved at entry, undoing any change made by the row layout
			// above.
			DefineColumn(TwoColumnPrinting);
		}
	}
}
