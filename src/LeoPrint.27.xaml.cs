/*
 * Builds one printable table of planet events and adds it to the shared fixedPage. It sizes fonts
 * from the layout scale, creates a four-column Grid, and writes a two-row caption and a header
 * row. For each planet index from 3 through 7 it asks a Panchang instance for two event tables:
 * the one filled by CallPlanetRetro_FS and the one filled by CallPlanetCombust_FS. It adds one row
 * for each event whose month lies between the active set's DOB month and the month of the day
 * before the one-month mark. It then draws rules and column lines and nests the table in a frame,
 * a Viewbox and a host Grid.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows;
using LeoCalc;
using System.Printing;
using System.Windows.Xps;
using System.Windows.Xps.Serialization;
using System.Windows.Xps.Packaging;
using System.Windows.Documents.Serialization;
using System.Windows.Controls;
using System.Collections;
using System.Management;
using System.Windows.Media;
using System.Windows.Documents;
using System.Drawing;
using System.Windows.Media.TextFormatting;
using System.Windows.Resources;
using System.Windows.Media.Animation;
using Microsoft.Win32;

namespace SolvoTix
{
	public sealed partial class LeoPrint : UserControl
	{
		/// <summary>
		/// Left and top become page coordinates through ToPageX and ToPageY, while right and bottom
		/// are used unchanged as the host's right and bottom margins. Width and height are
		/// multiplied by widthScale and heightScale to size both the table and the host. The grid
		/// ends with rows 0 and 1 for the caption, row 2 for the headers and one row per shown
		/// event from row 3 on.
		/// </summary>
		void BuildRetroTable(double left, double right, double top, double bottom, double width, double height )
		{
			double leftEdge = left;
			double rightMargin = right;
			double bottomMargin = bottom;

			// Resets the shared BaseOffset field to 0 before ComputeScaledLayout runs for this
			// table.
			BaseOffset = 0;
			// ComputeScaledLayout runs first; ScaleFactor, ToPageX and ToPageY are read only after
			// it, so this order must stay.
			ComputeScaledLayout(width, height); double marginLeft = ToPageX(leftEdge), marginTop = ToPageY(top);
			// Only the font sizes use the capped value. For example, ScaleFactor 1.4 with MaxScale
			// 1.2 gives scale 1.2, while the column widths below still use the uncapped 1.4.
			double scale = ScaleFactor; if (ScaleFactor > MaxScale) scale = MaxScale;
			// Each size is truncated to an int. For example, a base of 10 with Padding 1 and scale
			// 1.2 gives (10 + 1 + 1) * 1.2 = 14.4, which becomes 14. ValueFontSize sits five
			// points below the body size before scaling and is used only for the time column.
			bodyFontSize = (int)((BaseBodyFontSize + 1 + Padding) * scale); 
			headerFontSize = (int)((BaseNoteSize - 2 + Padding) * scale);
			HeaderFontSize = (int)((BaseHeaderFontSize + 1 + Padding) * scale);
			TitleFontSize = (int)((baseTitleSize - 1 + Padding) * scale);
			ValueFontSize = (int)((BaseBodyFontSize - 4 + Padding) * scale);
			Grid table = new Grid(); table.Width = width * widthScale; table.Height = height * heightScale;

			string caption;
			TextBlock tex;

			int rowIndex = -1;

			// Column 0 holds the planet name, column 1 the day and month, column 2 the time and
			// column 3 the position or direction label. Their widths of 40, 50, 50 and 50 grow
			// with the uncapped ScaleFactor.
			table.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(40 * ScaleFactor) });
			table.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(50 * ScaleFactor) });
			table.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(50 * ScaleFactor) });
			table.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(50 * ScaleFactor) });
			caption = string.Empty;

			Grid host;
			Viewbox viewbox;
			// The host is a one-cell Grid that holds only the Viewbox. Because of Stretch.Fill,
			// the frame and table are stretched to the host's size without keeping their aspect
			// ratio.
			host = new Grid(); host.RowDefinitions.Add(new RowDefinition()); host.ColumnDefinitions.Add(new ColumnDefinition());
			viewbox = new Viewbox(); host.Margin = new Thickness(marginLeft, marginTop, rightMargin, bottomMargin);
			host.Width = width * widthScale; host.Height = height * heightScale; host.HorizontalAlignment = HorizontalAlignment.Stretch;
			Grid.SetRow(viewbox, 0); Grid.SetColumn(viewbox, 0);
			viewbox.HorizontalAlignment = HorizontalAlignment.Left;
			viewbox.Stretch = Stretch.Fill;

			// Three header texts for columns 0 to 2: element 0 of the expanded tPlanetDegree
			// template, then elements 0 and 1 of the expanded RetroTopHead template. Column 3 gets
			// its header separately, further down.
			columnHeaders = new string[]
			{
				AppSettings.ExpandResourceTemplate( Resources.GetString("tPlanetDegree"), ref Resources )[ 0 ],
				AppSettings.ExpandResourceTemplate( Resources.GetString("RetroTopHead"), ref Resources )[ 0 ],
				AppSettings.ExpandResourceTemplate( Resources.GetString("RetroTopHead"), ref Resources )[ 1 ]
			};

			// Heading
			table.RowDefinitions.Add(new RowDefinition()); rowIndex++;
			// Rows 0 and 1 are given a fixed height of 18 * MaxScale and hold the caption between
			// them. The rows added later for events keep the default star height, so they share
			// whatever height is left in the table.
			table.RowDefinitions[rowIndex].Height = new GridLength(18 * MaxScale);

			table.RowDefinitions.Add(new RowDefinition()); rowIndex++;
			table.RowDefinitions[rowIndex].Height = new GridLength(18 * MaxScale);

			// A non-zero LayoutMode replaces the English caption with the alternate string shown,
			// which relies on the theme font to display it.
			caption = "Planet Combustion and Retrogression";
			if ( LayoutMode != 0 ) caption = "xzg¨a dk mn;&vLr\r\noØh&ekxhZ";

			tex = new TextBlock();
			tex.FontSize = headerFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.FontWeight = FontWeights.Bold;
			tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor03);
			// The caption starts at rowIndex - 1, which is row 0, and spans rows 0 and 1. Its
			// column span of 5 reaches past the four defined columns.
			Grid.SetRow(tex, rowIndex - 1); Grid.SetRowSpan(tex, 2); Grid.SetColumn(tex, 0); Grid.SetColumnSpan(tex, 5);
			tex.TextWrapping = TextWrapping.Wrap; tex.TextAlignment = TextAlignment.Center;
			tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
			tex.Text = caption;
			table.Children.Add(tex);

			Run r = new Run();

			// The Border has no child, so when it is aligned to the bottom it shrinks to its
			// 1-unit top edge. This draws a rule along the bottom of row 1; later rules use the
			// same method.
			Border line = new Border();
			line.BorderThickness = new Thickness( 0, 1, 0, 0);
			line.CornerRadius = new CornerRadius(BorderCornerRadius);
			line.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
			line.HorizontalAlignment = HorizontalAlignment.Stretch;
			line.VerticalAlignment = VerticalAlignment.Bottom;
			Grid.SetRow(line, rowIndex);
			Grid.SetColumn(line, 0);
			Grid.SetColumnSpan(line, 14);
			table.Children.Add(line);

			new DegreeFormatter();

			LeoCalc.Panchang panchang = new Panchang(); LeoCalc.DtType monthEnd = new LeoCalc.DtType();
			// The astronomy field is created only when it is null, so one instance is kept across
			// calls.
			if (astronomy == null) astronomy = new LeoCalc.Astronomy() ;

				// Header row, row 2.
				table.RowDefinitions.Add( new RowDefinition() ); rowIndex++;
				table.RowDefinitions[rowIndex].Height = new GridLength( 18 * MaxScale );
				
				// The loop covers only the three entries of columnHeaders, so it fills columns 0
				// to 2.
				for ( byte column = 0; column < columnHeaders.Length ; column++ )
				{
					tex = new TextBlock();
					tex.FontSize = HeaderFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.FontWeight = FontWeights.Bold;
					tex.Foreground = new SolidColorBrush( AppSettings.WebTheme.ThemeColor03 );
					Grid.SetRow( tex, rowIndex ); Grid.SetColumn( tex, column );
					tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
					tex.Text = columnHeaders[ column ] ;
					table.Children.Add( tex );
				}

				caption = "Position";
				if ( LayoutMode != 0 ) caption = "fLFkfr";

				tex = new TextBlock();
				tex.FontSize = HeaderFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.FontWeight = FontWeights.Bold;
				tex.Foreground = new SolidColorBrush( AppSettings.WebTheme.ThemeColor03 );
				Grid.SetRow( tex, rowIndex ); Grid.SetColumn( tex, 3 );
				tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
				tex.Text = caption;
				table.Children.Add( tex );

				// A half-unit rule under the header row, spanning all four columns.
				line = new Border();
				line.BorderThickness = new Thickness( 0, 0.5, 0, 0);
				line.CornerRadius = new CornerRadius(BorderCornerRadius);
				line.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
				line.HorizontalAlignment = HorizontalAlignment.Stretch;
				line.VerticalAlignment = VerticalAlignment.Bottom;
				Grid.SetRow(line, rowIndex);
				Grid.SetColumn(line, 0);
				Grid.SetColumnSpan(line, 4);
				table.Children.Add(line);
				
				LeoCalc.DtType date = new LeoCalc.DtType();
				LeoCalc.TmType time = new LeoCalc.TmType();
				// The time of day is dropped from DOB, then one month is added and one day taken
				// away. A DOB on day 1 of a month gives the last day of that same month. A DOB on
				// day 15 gives day 14 of the next month. AddMonths clamps a too-large day to the
				// end of the shorter month.
				DateTime lastDay = new DateTime( GlobalFunction.ActiveSet.DOB.Year, GlobalFunction.ActiveSet.DOB.Month, GlobalFunction.ActiveSet.DOB.Day );
				lastDay = lastDay.AddMonths(1); lastDay = lastDay.AddDays(-1);
				// With year * 12 + month, the window stays contiguous across a year end. For
				// example, a DOB on day 20 of month 12 of year Y gives Y * 12 + 12 as firstMonth
				// and (Y + 1) * 12 + 1 = Y * 12 + 13 as lastMonth, which are consecutive.
				monthEnd.Day = lastDay.Day; monthEnd.Month = lastDay.Month; monthEnd.Year = lastDay.Year;
				// The first and last month of the period, counted as year * 12 + month.
				int firstMonth = GlobalFunction.ActiveSet.DOB.Year * 12 + GlobalFunction.ActiveSet.DOB.Month, lastMonth = monthEnd.Year * 12 + monthEnd.Month;

				// These tables are filled through ref by the Panchang calls and read here with int
				// keys 0, 1 and so on. Rh and Ch hold event values that are turned into a date and
				// a time, and ct holds an integer code for each entry in Rh. Ch2 and cch2 are
				// passed in but never read in this method.
				Hashtable 
					 Rh = null, 
					 Ch = null, 
					 ct = null, 
					ch2 = null,
					cch2 = null;

				// DirectionLabels is indexed by the mapped ct code. RiseSetLabels takes elements 1
				// and 2 of the expanded PanchangRiseSet template and is indexed by i % 2: index 0
				// gives the first, 1 the second and 2 the first again.
				string [] directionLabels = AppSettings.ExpandResourceTemplate( Resources.GetString("RetroDirectStr"), ref Resources );
				string [] riseSetLabels = { AppSettings.ExpandResourceTemplate( Resources.GetString("PanchangRiseSet"), ref Resources )[ 1 ], AppSettings.ExpandResourceTemplate( Resources.GetString("PanchangRiseSet"), ref Resources )[ 2 ] };
				// The counts returned by the two calls, which set how many keys the loops below
				// read from Rh and Ch.
				int cRh = 0, cCh = 0;

				// Planet indices 3 through 7 inclusive, five passes in all. The same index picks
				// the name from planetNames, and the same hashtable variables are passed again on
				// each pass.
				for (byte planet = 3; planet <= 7 ; planet++ )
				{
					cRh = panchang.CallPlanetRetro_FS(GlobalFunction.ActiveSet.DOB, monthEnd, planet, true, 3, ref Rh, ref ch2, ref ct);
					cCh = panchang.CallPlanetCombust_FS(GlobalFunction.ActiveSet.DOB, monthEnd, planet, ref Ch, ref cch2);

					// A planet with no events of either kind adds no rows and no closing rule.
					if ( cRh != 0 || cCh != 0 )
					{
						// There are three cases: only Ch has entries, only Rh has entries, or both
						// have entries, in which case the two are interleaved index by index.
						if ( cRh == 0 && cCh > 0 )
						{
							for ( int i = 0; i < cCh; i++ )
							{
								// The same numeric value is read twice: here for the date, and
								// below through NumToTimeType for the time.
								date.NumToDateType(Convert.ToDouble(Ch[i]));
								// An event is shown only if its month, taken with its year, lies
								// between the start month and the end month. Events
								// outside that window are counted but add no row.
								if (date.Year * 12 + date.Month >= firstMonth && date.Year * 12 + date.Month <= lastMonth)
								{
									// The row is added only when the event falls inside the month
									// window. An entry outside the window still advances i but
									// leaves no row.
									table.RowDefinitions.Add(new RowDefinition()); rowIndex++;
									// The planet name is written only on the row for index 0. If
									// entry 0 lies outside the window, that planet's remaining
									// rows have no name.
									if (i == 0) { tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
									Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 0); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
									tex.Text = planetNames[planet]; table.Children.Add(tex); }

									tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
									Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 1); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
									// Two-digit day followed by a three-letter month. For example,
									// day 5 of month 3 gives "05 " plus MonthNames3[2], since the
									// month number is 1-based.
									tex.Text = string.Format("{0:D2}", date.Day) + " " + MonthNames3[date.Month - 1];
									table.Children.Add(tex);

									time.NumToTimeType(Convert.ToDouble(Ch[i]));
									// OptCalculationMode picks TimeToStrFull over TimeToStr for
									// every time cell in this table.
									if (!GlobalFunction.OptCalculationMode) caption = time.TimeToStr();
									else caption = time.TimeToStrFull();

									// The time cell uses ThemeFontFamily21 and the smaller
									// ValueFontSize, unlike the other cells.
									tex = new TextBlock(); tex.FontSize = ValueFontSize; tex.FontFamily = Fonts.ThemeFontFamily21; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
									Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 2); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
									tex.Text = caption; table.Children.Add(tex);

									tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
									Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 3); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
									// In this branch column 3 shows the rise/set label chosen by
									// whether i is even or odd.
									tex.Text = riseSetLabels[i % 2];
									table.Children.Add(tex);
								}
							}
						}
						else if ( cCh == 0 && cRh > 0 )
						{
							for (int i = 0; i < cRh; i++)
							{
								date.NumToDateType( Convert.ToDouble( Rh[ i ] ) );
								if ( date.Year * 12 + date.Month >= firstMonth && date.Year * 12 + date.Month <= lastMonth )
								{
									table.RowDefinitions.Add( new RowDefinition() ); rowIndex++;
									if (i == 0) { tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10); 
									Grid.SetRow( tex, rowIndex ); Grid.SetColumn( tex, 0 ); tex.Margin = new Thickness( 4, 0, 0, 0 );  tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
									tex.Text = planetNames[ planet ]; table.Children.Add( tex ); }

									tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
									Grid.SetRow( tex, rowIndex ); Grid.SetColumn( tex, 1 ); tex.Margin = new Thickness( 4, 0, 0, 0 );  tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
									tex.Text = string.Format( "{0:D2}", date.Day ) + " " + MonthNames3[ date.Month - 1 ];
									table.Children.Add( tex );

									time.NumToTimeType(Convert.ToDouble(Rh[i]));
									if (!GlobalFunction.OptCalculationMode) caption = time.TimeToStr();
									else caption = time.TimeToStrFull();
									tex = new TextBlock(); tex.FontSize = ValueFontSize; tex.FontFamily = Fonts.ThemeFontFamily21; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
									Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 2); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
									tex.Text = caption; table.Children.Add(tex);

									// The ct code is folded to a label index: codes 0 and 1 are
									// used as they are, and codes of 2 or more have 2 taken away,
									// so 2 gives label 0 and 3 gives label 1.
									if (Convert.ToInt32(ct[i]) < 2) caption = directionLabels[Convert.ToInt32(ct[i])];
                                    else caption = directionLabels[Convert.ToInt32(ct[i]) - 2];
									tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
									Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 3); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
									tex.Text = caption;
									table.Children.Add(tex);
								}
							}
						}
						else
						{
							// Ix is the larger of the two counts, so every key from either table
							// is visited. The Contains checks below cover the indices that only
							// the longer table has.
							int hh = cRh, 
							    cc = cCh;
							int ix = hh;
							if (cc > hh) ix = cc;
							// Hc records whether the first event of an index pair produced a row.
							// When it did, the second row of the pair does not repeat the planet
							// name.
							bool hc = false;

							for (int i = 0; i < ix; i++)
							{
								// When both tables have index i, the earlier of the two values is
								// written first. For example, Rh[0] = 10.5 and Ch[0] = 8.2 give
								// the Ch row and then the Rh row. Events are only ordered within
								// one index, not across indices.
								if (Rh.Contains(i) && Ch.Contains(i))
								{
									// Reset for each index, so the name check for the second row
									// only looks at the first row of the same pair.
									hc = false;
									if (Convert.ToDouble(Rh[i]) > Convert.ToDouble(Ch[i]))
									{
										// The Ch value is the smaller one, so its row comes first.
										date.NumToDateType(Convert.ToDouble(Ch[i]));
										if (date.Year * 12 + date.Month >= firstMonth && date.Year * 12 + date.Month <= lastMonth)
										{
											hc = true;
											table.RowDefinitions.Add(new RowDefinition()); rowIndex++;
											if (i == 0)
											{ tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 0); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = planetNames[planet]; table.Children.Add(tex); }

											tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 1); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = string.Format("{0:D2}", date.Day) + " " + MonthNames3[date.Month - 1];
											table.Children.Add(tex);

											time.NumToTimeType(Convert.ToDouble(Ch[i]));
											if (!GlobalFunction.OptCalculationMode) caption = time.TimeToStr();
											else caption = time.TimeToStrFull();
											tex = new TextBlock(); tex.FontSize = ValueFontSize; tex.FontFamily = Fonts.ThemeFontFamily21; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 2); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = caption; table.Children.Add(tex);

											tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 3); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = riseSetLabels[i % 2];
											table.Children.Add(tex);
										}

										// The Rh row follows. It gets the planet name only if i is
										// 0 and the Ch row before it was left out of the window.
										date.NumToDateType(Convert.ToDouble(Rh[i]));
										if (date.Year * 12 + date.Month >= firstMonth && date.Year * 12 + date.Month <= lastMonth)
										{
											table.RowDefinitions.Add(new RowDefinition()); rowIndex++;
											if (!hc && i == 0)
											{ tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 0); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = planetNames[planet]; table.Children.Add(tex); }

											tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 1); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = string.Format("{0:D2}", date.Day) + " " + MonthNames3[date.Month - 1];
											table.Children.Add(tex);

											time.NumToTimeType(Convert.ToDouble(Rh[i]));
											if (!GlobalFunction.OptCalculationMode) caption = time.TimeToStr();
											else caption = time.TimeToStrFull();
											tex = new TextBlock(); tex.FontSize = ValueFontSize; tex.FontFamily = Fonts.ThemeFontFamily21; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 2); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = caption; table.Children.Add(tex);

											if (Convert.ToInt32(ct[i]) < 2) caption = directionLabels[Convert.ToInt32(ct[i])]; else caption = directionLabels[Convert.ToInt32(ct[i]) - 2];
											tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 3); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = caption;
											table.Children.Add(tex);
										}
									}
									else
									{
										// Rh[i] <= Ch[i], so the Rh row comes first. Equal values
										// also take this branch.
										date.NumToDateType(Convert.ToDouble(Rh[i]));
										if (date.Year * 12 + date.Month >= firstMonth && date.Year * 12 + date.Month <= lastMonth)
										{
											hc = true;
											table.RowDefinitions.Add(new RowDefinition()); rowIndex++;
											if (i == 0)
											{ tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 0); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = planetNames[planet]; table.Children.Add(tex); }

											tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 1); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = string.Format("{0:D2}", date.Day) + " " + MonthNames3[date.Month - 1];
											table.Children.Add(tex);

											time.NumToTimeType(Convert.ToDouble(Rh[i]));
											if (!GlobalFunction.OptCalculationMode) caption = time.TimeToStr();
											else caption = time.TimeToStrFull();
											tex = new TextBlock(); tex.FontSize = ValueFontSize; tex.FontFamily = Fonts.ThemeFontFamily21; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 2); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = caption; table.Children.Add(tex);

											if (Convert.ToInt32(ct[i]) < 2) caption = directionLabels[Convert.ToInt32(ct[i])]; else caption = directionLabels[Convert.ToInt32(ct[i]) - 2];
											tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 3); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = caption;
											table.Children.Add(tex);
										}

										// The Ch row follows, with the planet name only if i is 0
										// and the Rh row before it was not added.
										date.NumToDateType(Convert.ToDouble(Ch[i]));
										if (date.Year * 12 + date.Month >= firstMonth && date.Year * 12 + date.Month <= lastMonth)
										{
											table.RowDefinitions.Add(new RowDefinition()); rowIndex++;
											if (!hc && i == 0)
											{ tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 0); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = planetNames[planet]; table.Children.Add(tex); }

											tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 1); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = string.Format("{0:D2}", date.Day) + " " + MonthNames3[date.Month - 1];
											table.Children.Add(tex);

											time.NumToTimeType(Convert.ToDouble(Ch[i]));
											if (!GlobalFunction.OptCalculationMode) caption = time.TimeToStr();
											else caption = time.TimeToStrFull();
											tex = new TextBlock(); tex.FontSize = ValueFontSize; tex.FontFamily = Fonts.ThemeFontFamily21; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 2); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = caption; table.Children.Add(tex);

											tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
											Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 3); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
											tex.Text = riseSetLabels[i % 2];
											table.Children.Add(tex);
										}
									}
								}
								else if (Rh.Contains(i) && !Ch.Contains(i))
								{
									date.NumToDateType(Convert.ToDouble(Rh[i]));
									if (date.Year * 12 + date.Month >= firstMonth && date.Year * 12 + date.Month <= lastMonth)
									{
										table.RowDefinitions.Add(new RowDefinition()); rowIndex++;
										if (i == 0)
										{ tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
										Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 0); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
										tex.Text = planetNames[planet]; table.Children.Add(tex); }

										tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
										Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 1); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
										tex.Text = string.Format("{0:D2}", date.Day) + " " + MonthNames3[date.Month - 1];
										table.Children.Add(tex);

										time.NumToTimeType(Convert.ToDouble(Rh[i]));
										if (!GlobalFunction.OptCalculationMode) caption = time.TimeToStr();
										else caption = time.TimeToStrFull();
										tex = new TextBlock(); tex.FontSize = ValueFontSize; tex.FontFamily = Fonts.ThemeFontFamily21; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
										Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 2); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
										tex.Text = caption; table.Children.Add(tex);

										if (Convert.ToInt32(ct[i]) < 2) caption = directionLabels[Convert.ToInt32(ct[i])]; else caption = directionLabels[Convert.ToInt32(ct[i]) - 2];
										tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
										Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 3); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
										tex.Text = caption;
										table.Children.Add(tex);
									}
								}
								else if (!Rh.Contains(i) && Ch.Contains(i))
								{
									date.NumToDateType(Convert.ToDouble(Ch[i]));
									if (date.Year * 12 + date.Month >= firstMonth && date.Year * 12 + date.Month <= lastMonth)
									{
										table.RowDefinitions.Add(new RowDefinition()); rowIndex++;
										if (i == 0)
										{ tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
										Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 0); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
										tex.Text = planetNames[planet]; table.Children.Add(tex); }

										tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
										Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 1); tex.Margin = new Thickness(4, 0, 0, 0); tex.HorizontalAlignment = HorizontalAlignment.Left; tex.VerticalAlignment = VerticalAlignment.Center;
										tex.Text = string.Format("{0:D2}", date.Day) + " " + MonthNames3[date.Month - 1];
										table.Children.Add(tex);

										time.NumToTimeType(Convert.ToDouble(Ch[i]));
										if (!GlobalFunction.OptCalculationMode) caption = time.TimeToStr();
										else caption = time.TimeToStrFull();
										tex = new TextBlock(); tex.FontSize = ValueFontSize; tex.FontFamily = Fonts.ThemeFontFamily21; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
										Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 2); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
										tex.Text = caption; table.Children.Add(tex);

										tex = new TextBlock(); tex.FontSize = bodyFontSize; tex.FontFamily = Fonts.ThemeFontFamily11; tex.Foreground = new SolidColorBrush(AppSettings.WebTheme.ThemeColor10);
										Grid.SetRow(tex, rowIndex); Grid.SetColumn(tex, 3); tex.HorizontalAlignment = HorizontalAlignment.Center; tex.VerticalAlignment = VerticalAlignment.Center;
										tex.Text = riseSetLabels[i % 2];
										table.Children.Add(tex);
									}
								}
							}
						}
						// A thin 0.25 rule under the last row written so far closes each planet's
						// group. If none of the planet's events fell in the window, the rule lands
						// under the previous group or under the header row.
						line = new Border();
						line.BorderThickness = new Thickness(0, 0.25, 0, 0);
						line.CornerRadius = new CornerRadius(BorderCornerRadius);
						line.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
						line.HorizontalAlignment = HorizontalAlignment.Stretch;
						line.VerticalAlignment = VerticalAlignment.Bottom;
						Grid.SetRow(line, rowIndex);
						Grid.SetColumn(line, 0);
						Grid.SetColumnSpan(line, 4);
						table.Children.Add(line);
					}
				}

				// Vertical half-unit rules on the right edges of columns 0, 1 and 2, starting at
				// the header row. A RowSpan of rowIndex + 1 reaches past the last row, and the
				// Grid clamps it to the final row.
				Border LLn0 = new Border();
				LLn0.BorderThickness = new Thickness( 0.5, 0, 0, 0 );
				LLn0.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
				LLn0.HorizontalAlignment = HorizontalAlignment.Right;
				LLn0.VerticalAlignment = VerticalAlignment.Stretch;
				Grid.SetRow( LLn0, 2 );	Grid.SetColumn( LLn0, 0 );
				Grid.SetRowSpan( LLn0, rowIndex + 1 );
				table.Children.Add( LLn0 );

				Border LLn9 = new Border();
				LLn9.BorderThickness = new Thickness( 0.5, 0, 0, 0 );
				LLn9.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
				LLn9.HorizontalAlignment = HorizontalAlignment.Right;
				LLn9.VerticalAlignment = VerticalAlignment.Stretch;
				Grid.SetRow( LLn9, 2 );	Grid.SetColumn( LLn9, 1 );
				Grid.SetRowSpan( LLn9, rowIndex + 1 );
				table.Children.Add( LLn9 );

				Border LLn34 = new Border();
				LLn34.BorderThickness = new Thickness( 0.5, 0, 0, 0 );
				LLn34.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
				LLn34.HorizontalAlignment = HorizontalAlignment.Right;
				LLn34.VerticalAlignment = VerticalAlignment.Stretch;
				Grid.SetRow( LLn34, 2 );	Grid.SetColumn( LLn34, 2 );
				Grid.SetRowSpan( LLn34, rowIndex + 1 );
				table.Children.Add( LLn34 );

				// A half-unit rule along the bottom of the final row closes the table.
				Border LLn32 = new Border();
				LLn32.BorderThickness = new Thickness(0, 0.5, 0, 0);
				LLn32.CornerRadius = new CornerRadius(BorderCornerRadius);
				LLn32.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
				LLn32.HorizontalAlignment = HorizontalAlignment.Stretch;
				LLn32.VerticalAlignment = VerticalAlignment.Bottom;
				Grid.SetRow(LLn32, rowIndex);
				Grid.SetColumn( LLn32, 0 );
				Grid.SetColumnSpan( LLn32, 14 );
				table.Children.Add(LLn32);

				// Without a frame, the outer edges are drawn as 1-unit vertical lines from the
				// header row down. Column 14 is beyond the four defined columns, and the Grid
				// clamps it to the last column, column 3.
				if (!ShowBorder)
				{
				Border LLn35 = new Border();
				LLn35.BorderThickness = new Thickness(1, 0, 0, 0);
				LLn35.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
				LLn35.HorizontalAlignment = HorizontalAlignment.Right;
				LLn35.VerticalAlignment = VerticalAlignment.Stretch;
				Grid.SetRow(LLn35, 2);	Grid.SetColumn(LLn35, 14);
				Grid.SetRowSpan(LLn35, rowIndex + 1);
				table.Children.Add(LLn35);

				Border LLn46 = new Border();
				LLn46.BorderThickness = new Thickness(1, 0, 0, 0);
				LLn46.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
				LLn46.HorizontalAlignment = HorizontalAlignment.Left;
				LLn46.VerticalAlignment = VerticalAlignment.Stretch;
				Grid.SetRow(LLn46, 2);	Grid.SetColumn(LLn46, 0);
				Grid.SetRowSpan(LLn46, rowIndex + 1);
				table.Children.Add(LLn46);
				}

				// These outer edge lines are added whether ShowBorder is set or not, but they
				// start at the final row rather than at the header row.
				Border LLn3 = new Border();
				LLn3.BorderThickness = new Thickness( 1, 0, 0, 0 );
				LLn3.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
				LLn3.HorizontalAlignment = HorizontalAlignment.Right;
				LLn3.VerticalAlignment = VerticalAlignment.Stretch;
				Grid.SetRow( LLn3, rowIndex );	Grid.SetColumn( LLn3, 14 );
				Grid.SetRowSpan( LLn3, rowIndex + 1 );
				table.Children.Add( LLn3 );

				Border LLn13 = new Border();
				LLn13.BorderThickness = new Thickness( 1, 0, 0, 0 );
				LLn13.BorderBrush = new SolidColorBrush(AppSettings.WebTheme.ThemeColor31);
				LLn13.HorizontalAlignment = HorizontalAlignment.Left;
				LLn13.VerticalAlignment = VerticalAlignment.Stretch;
				Grid.SetRow( LLn13, rowIndex );	Grid.SetColumn( LLn13, 0 );
				Grid.SetRowSpan( LLn13, rowIndex + 1 );
				table.Children.Add( LLn13 );

				// When ShowBorder is off, the frame still wraps the table but has no thickness or
				// brush.
				Border frame = new Border(); if ( ShowBorder ) { frame.BorderThickness = new Thickness( 1, 1, 1, 1 ); frame.BorderBrush = new SolidColorBrush( AppSettings.WebTheme.ThemeColor31 ); frame.CornerRadius = new CornerRadius( BorderCornerRadius ); }			

				// Both helpers get the table by ref together with counts taken from lineColumns
				// and the final rowIndex. They must therefore run after every event row has been
				// added.
				int lineColumns = 3;
				AddColumnLines( ref table, 3, rowIndex + 1, lineColumns );
				AddDividers(ref table, 4, lineColumns + 1, rowIndex);
				
				// The nesting is host, then Viewbox, then frame, then table. The host is added to
				// the shared fixedPage, so each call places another table on the same page.
				frame.Child = table;
				viewbox.Child = frame;
				host.Children.Add(viewbox);
				fixedPage.Children.Add( host );
		}
	
	}
	
	
}
