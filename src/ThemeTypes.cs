using System.Windows;
using System.Windows.Media;

/// <summary>
/// One "family#size#style" item of a font scheme (AppSettings.ParseFontSpecs). Like PrintTheme, it
/// keeps its font family in an object field so that AppSettings loads without WPF.
/// </summary>
public struct FontSpec
{
    private object fontFamily;
    public FontFamily FontFamily { get { return (FontFamily)fontFamily; } set { fontFamily = value; } }
    public double FontSize;
    public TextAppearance Appearance;
}

/// <summary>Style, weight and decorations of a font-scheme item (AppSettings.GetStyleForIndex).</summary>
public class TextAppearance
{
    public FontStyle FontStyleValue;
    public FontWeight FontWeightValue;
    public TextDecorationCollection TextDecorations;
}

/// <summary>The colours of the loaded colour scheme (AppSettings.BuildColorTheme).</summary>
public struct ColorList
{
    private object colors;
    public Color[] Colors { get { return (Color[])colors; } set { colors = value; } }
}

public struct ThemeTexts
{
}

/// <summary>
/// The family details of one chart that the report texts print (AppSettings.DefaultStyleCache).
/// </summary>
public struct StyleCache
{
    public string Caste;
    public string Gotra;
    public string GrandFatherName;
    public string FatherName;
    public string MotherName;

    /// <summary>
    /// Loads the details from a chart's personal record: its fields in the order of
    /// AppSettings.PersonalFieldNames, separated by '#'. Fields missing at the end load as "".
    /// </summary>
    public void LoadDetails(string details)
    {
        string[] fields = details.Split('#');
        string[] values = new string[AppSettings.PersonalFieldNames.Length];
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = i < fields.Length ? fields[i] : "";
        }
        GrandFatherName = values[7];
        FatherName = values[8];
        MotherName = values[9];
        Caste = values[10];
        Gotra = values[11];
    }
}

public class DisplayHelper
{
}

/// <summary>One line of the chart-set list: its key and "name,sex,date,time,city,country" (AppSettings.BuildSetEntries).</summary>
public class ChartEntry
{
    public string Index;
    public string Details;

    public void SetIndex(string index)
    {
        Index = index;
    }

    public void SetDetails(string details)
    {
        Details = details;
    }
}

/// <summary>Marks the assembly that holds the "LeoPalmNet.LangHindi" resources.</summary>
public class HindiResourceAnchor
{
}

/// <summary>Marks the assembly that holds the "LeoPalmNet.Language" resources.</summary>
public class LanguageResourceAnchor
{
}
