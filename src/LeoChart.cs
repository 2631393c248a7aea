/*
 * Builds one chart overlay: a new Canvas sized to the given rectangle is filled with TextBlocks
 * for each of 12 houses and then added to ChartCanvas. Every label's place comes from
 * ChartPopMaster rows, looked up by population name, house, population slot and language code.
 * Each row's X, Y, FontSize and Align are scaled by scaleX/scaleY and shifted by the offset
 * fields. The shared fields HouseSigns, HouseOrder, Labels, ChartCode and ChartMode choose the
 * branch each house takes. Loop counters such as rowIndex, ColumnIndex and ColumnOffset are
 * fields, so their last values remain after the call, and the computed positions are kept in
 * ItemPositions and LabelPositions.
 */
namespace SolvoTix
{
  using System;
  using System.Linq;
  using System.Text;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;
  using System.Windows.Media.Effects;
  using System.Windows.Media.Animation;

  using System.Windows.Documents;
  using System.Drawing;
  using System.Windows.Xps;
  using System.Windows.Xps.Packaging;
  using System.Windows.Xps.Serialization;
  using System.Printing;
  using System.Windows.Markup;
  using System.Management;
  using System.Data;
  using Microsoft.VisualBasic;
  using LeoCalc;
  using System.Resources;
  

  public sealed partial class LeoChart
  {
    /// <summary>
    /// left/top/right/bottom give the overlay rectangle in ChartCanvas coordinates, and maxScale
    /// caps the font scale before it is divided by ScaleBase.
    /// </summary>
    private void DrawChart(double scaleX, double scaleY, string populationName, double left, double top, double right, double bottom, double maxScale)
    {
      // ChartCode is set to 0 only for the DispatchShow() call and put back at once, so DispatchShow() runs under
      // code 0 while every later branch still sees the caller's code.
      byte savedCode = ChartCode;

      if (ChartCode == 62 && ChartSelector == 2)
      {
        ChartCode = 0;
        DispatchShow();
      }
      ChartCode = savedCode;

      // Initialize() runs only after ChartCode has been restored, so it sees the caller's code.
      Initialize();

      Canvas layer = new Canvas();

      // Math.Abs keeps the size positive when the corners are swapped, but the layer is still
      // placed at left/top; for example, left 300 and right 100 give a 200-wide layer that starts
      // at x=300.
      layer.Width = Math.Abs(right - left);
      layer.Height = Math.Abs(bottom - top);

      Canvas.SetLeft(layer, left);
      Canvas.SetTop(layer, top);

      System.Data.DataTable table = new System.Data.DataTable();

      double fontScale = 1;
      double sizeFactor = 1;

      // A null name becomes empty, and each single quote is doubled so the name fits inside the
      // quoted literals of the queries below; for example, a'b becomes a''b.
      string safeName = (populationName ?? "").Replace("'", "''");

      // fontScale is scaleX capped at maxScale/ScaleBase, and scaleY plays no part; for example,
      // maxScale 3, ScaleBase 2 and scaleX 2 give a cap of 1.5, so fontScale is 1.5.
      maxScale = maxScale / this.ScaleBase;
      fontScale = scaleX;
      if (scaleX > maxScale)
        fontScale = maxScale;

      // The offset fields are overwritten in place, so repeated calls compound; for example, BaseX
      // 10, offsetX 5 and scaleX 2 give 20, and a second call with the same values gives 10 + 20*2
      // = 50.
      this.offsetX = this.BaseX + this.offsetX * scaleX;
      this.offsetY = this.BaseY + this.offsetY * scaleY;

      string prefix;
      int x = 0;
      int y = 0;
      string text = "";

      // Both arrays are reallocated on every call. ItemPositions is indexed by body index 0..12,
      // and LabelPositions by house row 0..11.
      this.ItemPositions = new int[13, 2];
      this.LabelPositions = new int[12, 2];

      // The smaller of the two scale fields is averaged with 1, which moves fonts halfway back
      // toward unscaled size; for example, 0.6 becomes 0.8.
      double scale = this.widthScale;

      if (this.heightScale < this.widthScale)
        scale = this.heightScale;

      scale = (scale + 1d) / 2d;

      double runFontSize = this.Metrics.ThemeFontSize10 + this.Padding;
      FontSizeValue = (int)this.Metrics.ThemeFontSize10;
      // The base size drops by 5 unless LayoutVariant is 0 or 11, and Padding is added afterward;
      // for example, size 14 with Padding 2 gives 16, or 11 for another variant.
      if (this.LayoutVariant != 0 && this.LayoutVariant != 11)
        FontSizeValue = (int)(this.Metrics.ThemeFontSize10 - 5d);
      FontSizeValue = FontSizeValue + this.Padding;

      double smallFontSize = this.Metrics.ThemeFontSize07 + this.Padding;

      // The casts truncate, so 16 * 0.8 = 12.8 becomes 12. Each drawing branch later recomputes
      // these sizes from the row's FontSize.
      this.FontSizeValue = (int)(this.FontSizeValue * scale);
      runFontSize = (int)(runFontSize * scale);
      smallFontSize = (int)(smallFontSize * scale);

      // BodyCount is the highest HouseSigns index scanned. Package type 3 forces 10 whatever
      // ChartCode is; otherwise ChartCode 81 or OptUNP gives 12, ChartCode 82 gives 10, and any
      // other code gives 9.
      if (LeoCalc.GlobalFunction.gPackageType == 3)
      {
        this.BodyCount = 10;
      }
      else
      {
        if (ChartCode == 81 || GlobalFunction.OptUNP)
          this.BodyCount = 12;
        else if (ChartCode == 82)
          this.BodyCount = 10;
        else 
          this.BodyCount = 9;
      }

      // Labels is refilled from DefaultLabels on every call because ChartCode 81 and 82 overwrite
      // entries inside the loop; without this reset, labels from an earlier call would carry over.
      rowIndex = 0;
      while (rowIndex < 13)
      {
        Labels[rowIndex] = DefaultLabels[rowIndex];
        ++rowIndex;
      }

      if (LeoCalc.GlobalFunction.gPackageType == 3)
      {
        // With package type 3, label 10 becomes the first string of the expanded resource
        // template; any other package type keeps the default.
        AstroMonthName = AppSettings.ExpandResourceTemplate(Resources.GetString("AstroMunthaNm"), ref Resources)[0];
        Labels[10] = AstroMonthName;
      }
      else
        Labels[10] = DefaultLabels[10];

      this.ChartMode = this.ChartSelector;
      // ChartCode 62 starts at HouseOrder[1]; every other code starts at the sign in
      // HouseSigns[0]. currentHouse and ActiveMonth begin from the same values.
      if (ChartCode == 62)
        this.currentSign = this.HouseOrder[1];
      else
        this.currentSign = this.HouseSigns[0];
      
      this.currentHouse = this.currentSign;

      this.ColumnOffset = 0;
      this.ItemCount = 0;
      this.ActiveMonth = this.HouseOrder[1];

      TextBlock textBlock;
      string query = "";

      // Each pass handles one house: it counts the bodies there into MatchCount, looks up a layout
      // table, draws, and then advances currentHouse and ActiveMonth with wrap from 12 to 1.
      rowIndex = 0;
      while (rowIndex < 12)
      {
        this.MatchCount = 0;

        // MatchCount is the number of bodies in this house. ChartCode 62 scans indexes
        // 1..BodyCount against currentHouse, modes 2 and 3 also include index 0, and the other
        // modes compare against currentSign. ChartCode 70..80 and codes above 82 use a fixed 2.
        if (ChartCode < 70 || ChartCode == 81 || ChartCode == 82)
        {
          if (ChartCode == 62)
          {
            ColumnIndex = 1;
            while (ColumnIndex <= this.BodyCount)
            {
              if (this.HouseSigns[ColumnIndex] == currentHouse)
                this.MatchCount = MatchCount + 1;
              ++ColumnIndex;
            }
          }
          else if (this.ChartMode == 2 || this.ChartMode == 3)
          {
            ColumnIndex = 0;
            while (ColumnIndex <= this.BodyCount)
            {
              if (this.HouseSigns[ColumnIndex] == currentHouse)
                ++MatchCount;
              ++ColumnIndex;
            }
          }
          else
          {
            ColumnIndex = 1;
            while (ColumnIndex <= this.BodyCount)
            {
              if (this.HouseSigns[ColumnIndex] == currentSign)
                ++MatchCount;
              ++ColumnIndex;
            }
          }
        }
        else
        {
          MatchCount = 2;
        }

        ColumnIndex = 0;

        // Modes 1, 4 and 5 add one slot for the sign name, so a house with 2 bodies first tries
        // Population3. When no rows come back, the slot grows by one; the loop exits only when a
        // lookup returns rows.
        if (this.ChartMode == 1 || this.ChartMode == 4 || this.ChartMode == 5)
        {
          ++MatchCount;
          while (true)
          {
            // Here the house is keyed by position (rowIndex+1), not by sign. Rows come back in
            // PopulationNo order: row 0 places the sign name and rows 1.. place the bodies.
            query = "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '" + safeName + "' and HouseNo like 'House" + (rowIndex + 1) + "' and Population like 'Population" + (MatchCount + ColumnIndex) + "' and LanguageCode=" + this.LanguageCode + " order by PopulationNo";
            table = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
            if (table.Rows.Count == 0)
              ++ColumnIndex;
            else
              break;
          }

          text = this.SignNames[this.currentSign - 1];
          // The cast applies before the multiply. With FontSize 20, Padding 2 and fontScale 1.5:
          // sizeFactor is 3, runFontSize is 22*1.5 = 33, FontSizeValue is 33, and a nonzero
          // LayoutVariant lowers it by 6 to 27.
          sizeFactor = Convert.ToDouble(table.Rows[0]["FontSize"]) / 10 * fontScale;
          runFontSize = Convert.ToInt32(table.Rows[0]["FontSize"]) + this.Padding;
          runFontSize = (int) runFontSize * fontScale;
          FontSizeValue = Convert.ToInt32((double) (Convert.ToInt32(table.Rows[0]["FontSize"]) + this.Padding) * fontScale);

          if (this.LayoutVariant != 0)
            this.FontSizeValue = (int)((double)this.FontSizeValue - 4d * fontScale);

          // AlignTextPosition shifts the scaled X according to Align, sizeFactor and text length.
          // Y is raised by 5*sizeFactor before scaling; for example, Y 100, sizeFactor 3, scaleY 2
          // and offsetY 10 give (100-15)*2+10 = 180.
          x = Convert.ToInt32(AppSettings.AlignTextPosition((double) Convert.ToInt32(table.Rows[0]["X"]) * scaleX + this.offsetX, table.Rows[0]["Align"].ToString(), sizeFactor, text.Length));
          y = Convert.ToInt32((Convert.ToInt32(table.Rows[0]["Y"]) - 5d * sizeFactor) * scaleY + this.offsetY);
          this.LabelPositions[rowIndex, 0] = x;
          this.LabelPositions[rowIndex, 1] = y;

          textBlock = new System.Windows.Controls.TextBlock();
          // A "tx" prefix on the Uid marks sign labels; body labels carry only the row number.
          textBlock.Uid = "tx" + rowIndex.ToString();
          textBlock.Text = this.SignNames[this.currentSign - 1].ToString();
          textBlock.TextAlignment = System.Windows.TextAlignment.Center;
          // Sign colours are indexed by currentSign-1, so currentSign must be 1..12 here.
          textBlock.Foreground = new System.Windows.Media.SolidColorBrush(this.Palette.ThemeColorsB[this.currentSign - 1]);
          textBlock.FontFamily = this.Metrics.ThemeFontFamily21;
          textBlock.FontSize = this.FontSizeValue;

          System.Windows.Controls.Canvas.SetLeft(textBlock, x);
          System.Windows.Controls.Canvas.SetTop(textBlock, y);

          layer.Children.Add(textBlock);
          

          // ColumnOffset is incremented before it is read, so the first body uses row 1, after the
          // sign row. The table must therefore hold at least bodies+1 rows.
          if (ChartCode < 70 || ChartCode == 81 || ChartCode == 82)
          {
            ColumnOffset = 0;
            ColumnIndex = 1;
            while (ColumnIndex <= this.BodyCount)
            {
              if (this.HouseSigns[ColumnIndex] == this.currentHouse)
              {
                ++ColumnOffset;
                // ChartCode 81 takes labels from AltLabels shifted down by one index; ChartCode 82
                // takes them from AlternateLabels at the same index.
                if (ChartCode == 81)
                {
                  this.Labels[ColumnIndex] = this.AltLabels[ColumnIndex - 1];
                }
                else if (ChartCode == 82)
                {
                  this.Labels[ColumnIndex] = this.AlternateLabels[ColumnIndex];
                }
                prefix = "";
                // For ChartCode 65, an aspect type of 0 adds "-" and 2 adds "+"; any other value
                // adds no prefix.
                if (ChartCode == 65)
                {
                  this.SignIndex = this.GetAspectType(ColumnIndex);
                  if (this.SignIndex == 0)
                    prefix += "-";
                  else if (this.SignIndex == 2)
                    prefix += "+";
                }
                text = prefix + Labels[ColumnIndex];
                sizeFactor = Convert.ToDouble(table.Rows[ColumnOffset]["FontSize"]) / 10 * fontScale;
                runFontSize = Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + this.Padding;
                runFontSize = (int) runFontSize * fontScale;
                FontSizeValue = Convert.ToInt32((double) (Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + this.Padding) * fontScale);

                if (this.LayoutVariant != 0)
                  this.FontSizeValue = (int)((double)this.FontSizeValue - 4 * fontScale);

                x = Convert.ToInt32(AppSettings.AlignTextPosition((double) Convert.ToInt32(table.Rows[ColumnOffset]["X"]) * scaleX + this.offsetX, table.Rows[ColumnOffset]["Align"].ToString(), sizeFactor, text.Length));
                y = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["Y"]) - 5d * sizeFactor) * scaleY + this.offsetY);
                this.ItemPositions[ColumnIndex, 0] = x;
                this.ItemPositions[ColumnIndex, 1] = y;

                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.Uid = rowIndex.ToString();
                // The prefix is a separate Run, 3 points smaller than FontSizeValue, centred on
                // the baseline and in the symbol family. The label follows in ThemeFontFamily10 at
                // runFontSize.
                System.Windows.Documents.Run run = new System.Windows.Documents.Run(prefix);
                run.FontSize =this.FontSizeValue-3 ;
                run.BaselineAlignment = System. Windows.BaselineAlignment.Center;
                run.FontFamily = this.Metrics.ThemeFontFamily21;
                textBlock.Inlines.Add(run);
                run = new System.Windows.Documents.Run(Labels[ColumnIndex]);
                run.FontSize = runFontSize;
                run.FontFamily = this.Metrics.ThemeFontFamily10;
                textBlock.Inlines.Add(run);
                textBlock.TextAlignment = System.Windows.TextAlignment.Center;
                // Body colours are indexed by the body index, not by the sign.
                textBlock.Foreground = new System.Windows.Media.SolidColorBrush(this.Palette.ThemeColorsA[ColumnIndex]);
              
                System.Windows.Controls.Canvas.SetLeft(textBlock, x);
                System.Windows.Controls.Canvas.SetTop(textBlock, y);

                layer.Children.Add(textBlock);
              }
              ++ColumnIndex;
            }
          }
        }
        else
        {
          // Modes other than 1, 4 and 5 draw no sign name from row 0, so body rows are read from
          // row 0 upward.
          ColumnIndex = 0;
          if (ChartCode < 70 || ChartCode == 81 || ChartCode == 82)
          {
            ColumnOffset = 0;
            if (ChartCode == 62)
            {
              // For ChartCode 62, each HouseOrder entry (1..12) equal to ActiveMonth adds one
              // slot, so the search starts after bodies plus matching months. This lookup is keyed
              // by ActiveMonth instead of the house.
              this.ColumnIndex2 = 1;
              while (this.ColumnIndex2 <= 12)
              {
                if (this.ActiveMonth == this.HouseOrder[this.ColumnIndex2])
                  ++MatchCount;
                ++this.ColumnIndex2;
              }

              while (true)
              {
                query = "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '" + safeName + "' and HouseNo like 'House" + this.ActiveMonth + "' and Population like 'Population" + (MatchCount + ColumnIndex) + "' and LanguageCode=" + this.LanguageCode + " order by PopulationNo";
                table = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
                if (table.Rows.Count == 0)
                  ++ColumnIndex;
                else
                  break;
              }

              // One AspectLabels entry is drawn per matching month, coloured by currentSign.
              // ItemCount keeps growing across houses, and ColumnOffset advances once per label
              // drawn.
              this.ColumnIndex2 = 1;
              while (this.ColumnIndex2 <= 12)
              {
                if (this.ActiveMonth == this.HouseOrder[this.ColumnIndex2])
                {
                  ++this.ItemCount;
                  if (this.ChartStyle == 0 || this.ChartStyle == 5 || this.ChartStyle == 6)
                    prefix = this.AspectLabels[this.ColumnIndex2 - 1];
                  else
                    prefix = this.AspectLabels[this.ColumnIndex2 - 1];
                  
                  text = prefix;
                  sizeFactor = Convert.ToDouble(table.Rows[ColumnOffset]["FontSize"]) / 10 * fontScale;
                  runFontSize = Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + this.Padding;
                  runFontSize = (int) runFontSize * fontScale;
                  FontSizeValue = Convert.ToInt32((double) (Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + this.Padding) * fontScale);

                  if (this.LayoutVariant != 0)
                    this.FontSizeValue = (int)((double)this.FontSizeValue - 4 * fontScale);

                  x = Convert.ToInt32(AppSettings.AlignTextPosition((double) Convert.ToInt32(table.Rows[ColumnOffset]["X"]) * scaleX + this.offsetX, table.Rows[ColumnOffset]["Align"].ToString(), sizeFactor, text.Length));
                  y = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["Y"]) - 5d * sizeFactor) * scaleY + this.offsetY);
                  this.LabelPositions[rowIndex, 0] = x;
                  this.LabelPositions[rowIndex, 1] = y;

                  textBlock = new System.Windows.Controls.TextBlock();
                  textBlock.Uid = "tx" + rowIndex.ToString();
                  textBlock.Text = prefix;
                  textBlock.TextAlignment = System.Windows.TextAlignment.Center;
                  textBlock.Foreground = new System.Windows.Media.SolidColorBrush(this.Palette.ThemeColorsA[this.currentSign - 1]);
                  textBlock.FontFamily = this.Metrics.ThemeFontFamily21;
                  textBlock.FontSize = this.FontSizeValue;

                  System.Windows.Controls.Canvas.SetLeft(textBlock, x);
                  System.Windows.Controls.Canvas.SetTop(textBlock, y);

                  layer.Children.Add(textBlock);
                 
                  ++ColumnOffset;
                }
                ++ColumnIndex2;
              }

            }

            // This second table replaces the month table, but ColumnOffset is not reset. With
            // ChartCode 62, body rows therefore begin after the month labels; for example, after
            // one month label the first body reads row 1.
            ColumnIndex = 0;
            while (true)
            {
              query = "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '" + safeName + "' and HouseNo like 'House" + this.currentHouse + "' and Population like 'Population" + (MatchCount + ColumnIndex) + "' and LanguageCode=" + this.LanguageCode + " order by PopulationNo";
              table = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
              if (table.Rows.Count == 0)
                ++ColumnIndex;
              else
                break;
            }

            ColumnIndex = 0;
            while (ColumnIndex <= this.BodyCount)
            {
              // ChartCode 62 never treats index 0 as a body. With 81 and 82, index 0 keeps its
              // default label because the replacement is skipped when the index is 0.
              if (ChartCode == 62 && ColumnIndex == 0)
                ++ColumnIndex;
              if (this.HouseSigns[ColumnIndex] == this.currentHouse)
              {
                if (this.ChartCode == 81 && ColumnIndex !=0)
                {
                  this.Labels[ColumnIndex] = this.AltLabels[ColumnIndex - 1];
                }
                else if (this.ChartCode == 82 && ColumnIndex != 0)
                {
                  this.Labels[ColumnIndex] = this.AlternateLabels[ColumnIndex];
                }
                prefix = "";
                if (ChartCode == 65)
                {
                  this.SignIndex = this.GetAspectType(ColumnIndex);
                  if (this.SignIndex == 0)
                    prefix += "-";
                  else if (this.SignIndex == 2)
                    prefix += "+";
                }
                text = prefix + Labels[ColumnIndex];
                // Here ColumnOffset is incremented after use, so the first body in a house reads
                // row 0, or the first row after any month labels.
                sizeFactor = Convert.ToDouble(table.Rows[ColumnOffset]["FontSize"]) / 10 * fontScale;
                runFontSize = Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + this.Padding;
                runFontSize = (int) runFontSize * fontScale;
                FontSizeValue = Convert.ToInt32((double) (Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + this.Padding) * fontScale);

                if (this.LayoutVariant != 0)
                  this.FontSizeValue = (int) ((double) this.FontSizeValue - 4d * fontScale);

                x = Convert.ToInt32(AppSettings.AlignTextPosition((double) Convert.ToInt32(table.Rows[ColumnOffset]["X"]) * scaleX + this.offsetX, table.Rows[ColumnOffset]["Align"].ToString(), sizeFactor, text.Length));
                y = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["Y"]) - 5d * sizeFactor) * scaleY + this.offsetY);
                this.ItemPositions[ColumnIndex, 0] = x;
                this.ItemPositions[ColumnIndex, 1] = y;

                textBlock = new System.Windows.Controls.TextBlock();
                textBlock.Uid = rowIndex.ToString();


                System.Windows.Documents.Run run = new System.Windows.Documents.Run(prefix);
                run.FontSize =this.FontSizeValue-3 ;
                run.BaselineAlignment = System. Windows.BaselineAlignment.Center;
               run.FontFamily = this.Metrics.ThemeFontFamily21;
               textBlock.Inlines.Add(run);
               run = new System.Windows.Documents.Run(Labels[ColumnIndex]);
               run.FontSize = runFontSize;
                 run.FontFamily = this.Metrics.ThemeFontFamily10;
               textBlock.Inlines.Add(run);
               textBlock.TextAlignment = System.Windows.TextAlignment.Center;
                // As in the other body branch, the colour follows the body index.
                textBlock.Foreground = new System.Windows.Media.SolidColorBrush(this.Palette.ThemeColorsA[ColumnIndex]);

                System.Windows.Controls.Canvas.SetLeft(textBlock, x);
                System.Windows.Controls.Canvas.SetTop(textBlock, y);

                layer.Children.Add(textBlock);
                ++ColumnOffset;
              }
              ++ColumnIndex;
            }
          }
          else
          {
            ColumnOffset = 0;
            // The sign shown in this house is the first house's sign advanced by rowIndex and
            // wrapped into 1..12; for example, 11 + 3 = 14 becomes 2.
            this.SignIndex = this.HouseSigns[0] + this.rowIndex;
            if (this.SignIndex > 12)
              this.SignIndex -= 12;
            // This branch starts its slot search at 2 and ignores MatchCount, then raises the slot
            // until a lookup returns rows.
            int population = 2;
            while (true)
            {
              query = "Select X,Y,FontSize,Align from ChartPopMaster where PopulationName like '" + safeName + "' and HouseNo like 'House" + this.SignIndex + "' and Population like 'Population" + population + "' and LanguageCode=" + this.LanguageCode + " order by PopulationNo";
              table = LeoCalc.DBModule.GetDataTable(query, "ChartMaster", false);
              if (table.Rows.Count == 0)
                ++population;
              else
                break;
            }

            ColumnOffset = 0;
            // Only the house whose sign equals HouseSigns[0] gets the DefaultLabels[0] text from
            // row 0. Its number is then drawn from row 1, while every other house draws from row
            // 0.
            if (this.SignIndex == this.HouseSigns[0])
            {
              prefix = this.DefaultLabels[0];
              text = prefix;
              sizeFactor = Convert.ToDouble(table.Rows[ColumnOffset]["FontSize"]) / 10 * fontScale;
              runFontSize = Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + this.Padding;
              runFontSize = (int) runFontSize * fontScale;
              FontSizeValue = Convert.ToInt32((double) (Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + this.Padding) * fontScale);

              if (this.LayoutVariant != 0)
                this.FontSizeValue = (int)((double)this.FontSizeValue - 4 * fontScale);

              x = Convert.ToInt32(AppSettings.AlignTextPosition((double) Convert.ToInt32(table.Rows[ColumnOffset]["X"]) * scaleX + this.offsetX, table.Rows[ColumnOffset]["Align"].ToString(), sizeFactor, text.Length));
              y = Convert.ToInt32((Convert.ToInt32(table.Rows[ColumnOffset]["Y"]) - 5d * sizeFactor) * scaleY + this.offsetY);
              // ColumnIndex is 0 throughout this branch, so the number's position below overwrites
              // this one in ItemPositions.
              this.ItemPositions[ColumnIndex, 0] = x;
              this.ItemPositions[ColumnIndex, 1] = y;

              textBlock = new System.Windows.Controls.TextBlock();
              textBlock.Uid = rowIndex.ToString();
              textBlock.Text = prefix;
              textBlock.FontFamily = this.Metrics.ThemeFontFamily10;
              textBlock.FontSize = runFontSize;
              textBlock.TextAlignment = System.Windows.TextAlignment.Center;
              textBlock.Foreground = new System.Windows.Media.SolidColorBrush(this.Palette.ThemeColorsA[0]);

              System.Windows.Controls.Canvas.SetLeft(textBlock, x);
              System.Windows.Controls.Canvas.SetTop(textBlock, y);

              layer.Children.Add(textBlock);
              ++ColumnOffset;
            }

            // The number drawn is HouseSigns at the wrapped sign, shown bold. HouseSigns and
            // ThemeColorsA must both hold an index of 12.
            prefix = this.HouseSigns[this.SignIndex].ToString();
            text = prefix;
            sizeFactor = Convert.ToDouble(table.Rows[ColumnOffset]["FontSize"]) / 10 * fontScale;
            runFontSize = Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + this.Padding;
            runFontSize = (int) runFontSize * fontScale;
            FontSizeValue = Convert.ToInt32((double) (Convert.ToInt32(table.Rows[ColumnOffset]["FontSize"]) + this.Padding) * fontScale);

            if (this.LayoutVariant != 0)
              this.FontSizeValue = (int) ((double) this.FontSizeValue - 4 * fontScale);

            x = Convert.ToInt32(AppSettings.AlignTextPosition((double) Convert.ToInt32(table.Rows[ColumnOffset]["X"]) * scaleX + this.offsetX, table.Rows[ColumnOffset]["Align"].ToString(), sizeFactor, text.Length));
            y = Convert.ToInt32(((double) Convert.ToInt32(table.Rows[ColumnOffset]["Y"]) - 5d * sizeFactor) * scaleY + this.offsetY);
            this.ItemPositions[ColumnIndex, 0] = x;
            this.ItemPositions[ColumnIndex, 1] = y;

            textBlock = new System.Windows.Controls.TextBlock();
            textBlock.Uid = rowIndex.ToString();
            textBlock.Text = prefix;
            textBlock.FontWeight = System.Windows.FontWeights.Bold;
            textBlock.FontFamily = this.Metrics.ThemeFontFamily10;
            textBlock.FontSize = runFontSize;
            textBlock.TextAlignment = System.Windows.TextAlignment.Center;
            textBlock.Foreground = new System.Windows.Media.SolidColorBrush(this.Palette.ThemeColorsA[this.SignIndex]);

            System.Windows.Controls.Canvas.SetLeft(textBlock, x);
            System.Windows.Controls.Canvas.SetTop(textBlock, y);

            layer.Children.Add(textBlock);
            ++ColumnOffset;
          }
        }

        // Both counters wrap after 12; for example, 12 becomes 13 and then 1.
        currentHouse = currentHouse + 1;
        if (currentHouse > 12)
          currentHouse -= 12;

        ++ActiveMonth;
        if (ActiveMonth > 12)
          ActiveMonth -= 12;

        if (ChartCode == 62)
        {
          // For ChartCode 62, the next house takes the HouseOrder entry two past rowIndex, because
          // house 1 began at HouseOrder[1]. Past the end of the array the sign becomes 0;
          // otherwise the sign follows currentHouse.
          if (rowIndex + 2 < HouseOrder.Length)
            currentSign = (int) HouseOrder[rowIndex + 2];
          else
            currentSign = 0;
        }
        else
          currentSign = currentHouse;
        
        ++rowIndex;
      }

      // The layer reaches ChartCanvas only after all 12 houses have been drawn, so nothing is
      // shown partway through.
      this.ChartCanvas.Children.Add(layer);
    }
  }
}
