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

public struct StyleCache
{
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
