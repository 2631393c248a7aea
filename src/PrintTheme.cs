/*
 * Holds one print theme as plain slots: 61 numbered colours, two colour arrays, and 23 each of
 * font families, font sizes and text styles. The colour, array and font slots are properties over
 * object fields that box the value on set and cast it back on get. The sizes and text styles are
 * public fields that are read and written directly. Because the type is a struct, a fresh or
 * default theme has every object field null, so each colour slot reads as default(Color) and each
 * array and font slot reads as null. Assigning a theme copies every slot, but the copy shares the
 * same arrays and FontFamily instances as the source.
 */
using System.Windows.Media;

/// <summary>
/// One theme: the numbered colour, font, size and text-style slots that AppSettings.BuildColorTheme
/// and AppSettings.BuildThemeFonts fill from the colormaster and fontmaster schemes. The WPF-typed
/// slots keep their values in plain object fields, so that AppSettings, whose static themes are of
/// this type, loads where WPF does not (the tests run under Mono).
/// </summary>
public struct PrintTheme
{
    /// <summary>
    /// Backing field for colour slot 01. It stays null until ThemeColor01 is set, and only that
    /// setter writes it, so the cast in the getter always meets a boxed Color.
    /// </summary>
    private object color01;
    /// <summary>
    /// The getter tests for null first, because unboxing null into Color would throw. With the
    /// test, an unset slot gives default(Color), whose alpha and colour channels are all 0, so it
    /// draws fully transparent. Each read returns a copy of the boxed value, so changing the
    /// returned Color leaves the slot as it was until the slot is set again.
    /// </summary>
    public Color ThemeColor01 { get { return color01 == null ? default(Color) : (Color)color01; } set { color01 = value; } }
    /// <summary>
    /// Slots 02 to 61 repeat the pattern of slot 01 exactly. Each property reads and writes only
    /// its own field, so a change made to one slot's accessors does not reach any other slot.
    /// </summary>
    private object color02;
    public Color ThemeColor02 { get { return color02 == null ? default(Color) : (Color)color02; } set { color02 = value; } }
    private object color03;
    public Color ThemeColor03 { get { return color03 == null ? default(Color) : (Color)color03; } set { color03 = value; } }
    private object color04;
    public Color ThemeColor04 { get { return color04 == null ? default(Color) : (Color)color04; } set { color04 = value; } }
    private object color05;
    public Color ThemeColor05 { get { return color05 == null ? default(Color) : (Color)color05; } set { color05 = value; } }
    private object color06;
    public Color ThemeColor06 { get { return color06 == null ? default(Color) : (Color)color06; } set { color06 = value; } }
    private object color07;
    public Color ThemeColor07 { get { return color07 == null ? default(Color) : (Color)color07; } set { color07 = value; } }
    private object color08;
    public Color ThemeColor08 { get { return color08 == null ? default(Color) : (Color)color08; } set { color08 = value; } }
    private object color09;
    public Color ThemeColor09 { get { return color09 == null ? default(Color) : (Color)color09; } set { color09 = value; } }
    private object color10;
    public Color ThemeColor10 { get { return color10 == null ? default(Color) : (Color)color10; } set { color10 = value; } }
    private object color11;
    public Color ThemeColor11 { get { return color11 == null ? default(Color) : (Color)color11; } set { color11 = value; } }
    private object color12;
    public Color ThemeColor12 { get { return color12 == null ? default(Color) : (Color)color12; } set { color12 = value; } }
    private object color13;
    public Color ThemeColor13 { get { return color13 == null ? default(Color) : (Color)color13; } set { color13 = value; } }
    private object color14;
    public Color ThemeColor14 { get { return color14 == null ? default(Color) : (Color)color14; } set { color14 = value; } }
    private object color15;
    public Color ThemeColor15 { get { return color15 == null ? default(Color) : (Color)color15; } set { color15 = value; } }
    private object color16;
    public Color ThemeColor16 { get { return color16 == null ? default(Color) : (Color)color16; } set { color16 = value; } }
    private object color17;
    public Color ThemeColor17 { get { return color17 == null ? default(Color) : (Color)color17; } set { color17 = value; } }
    private object color18;
    public Color ThemeColor18 { get { return color18 == null ? default(Color) : (Color)color18; } set { color18 = value; } }
    private object color19;
    public Color ThemeColor19 { get { return color19 == null ? default(Color) : (Color)color19; } set { color19 = value; } }
    private object color20;
    public Color ThemeColor20 { get { return color20 == null ? default(Color) : (Color)color20; } set { color20 = value; } }
    private object color21;
    public Color ThemeColor21 { get { return color21 == null ? default(Color) : (Color)color21; } set { color21 = value; } }
    private object color22;
    public Color ThemeColor22 { get { return color22 == null ? default(Color) : (Color)color22; } set { color22 = value; } }
    private object color23;
    public Color ThemeColor23 { get { return color23 == null ? default(Color) : (Color)color23; } set { color23 = value; } }
    private object color24;
    public Color ThemeColor24 { get { return color24 == null ? default(Color) : (Color)color24; } set { color24 = value; } }
    private object color25;
    public Color ThemeColor25 { get { return color25 == null ? default(Color) : (Color)color25; } set { color25 = value; } }
    private object color26;
    public Color ThemeColor26 { get { return color26 == null ? default(Color) : (Color)color26; } set { color26 = value; } }
    private object color27;
    public Color ThemeColor27 { get { return color27 == null ? default(Color) : (Color)color27; } set { color27 = value; } }
    private object color28;
    public Color ThemeColor28 { get { return color28 == null ? default(Color) : (Color)color28; } set { color28 = value; } }
    private object color29;
    public Color ThemeColor29 { get { return color29 == null ? default(Color) : (Color)color29; } set { color29 = value; } }
    private object color30;
    /// <summary>
    /// Setting a slot on a theme held in a static field changes that field in place. Setting it on
    /// a copy, such as a theme taken out of a list or returned from a method, changes only that
    /// copy.
    /// </summary>
    public Color ThemeColor30 { get { return color30 == null ? default(Color) : (Color)color30; } set { color30 = value; } }
    private object color31;
    public Color ThemeColor31 { get { return color31 == null ? default(Color) : (Color)color31; } set { color31 = value; } }
    private object color32;
    public Color ThemeColor32 { get { return color32 == null ? default(Color) : (Color)color32; } set { color32 = value; } }
    private object color33;
    public Color ThemeColor33 { get { return color33 == null ? default(Color) : (Color)color33; } set { color33 = value; } }
    private object color34;
    public Color ThemeColor34 { get { return color34 == null ? default(Color) : (Color)color34; } set { color34 = value; } }
    private object color35;
    public Color ThemeColor35 { get { return color35 == null ? default(Color) : (Color)color35; } set { color35 = value; } }
    private object color36;
    public Color ThemeColor36 { get { return color36 == null ? default(Color) : (Color)color36; } set { color36 = value; } }
    private object color37;
    public Color ThemeColor37 { get { return color37 == null ? default(Color) : (Color)color37; } set { color37 = value; } }
    private object color38;
    public Color ThemeColor38 { get { return color38 == null ? default(Color) : (Color)color38; } set { color38 = value; } }
    private object color39;
    public Color ThemeColor39 { get { return color39 == null ? default(Color) : (Color)color39; } set { color39 = value; } }
    private object color40;
    public Color ThemeColor40 { get { return color40 == null ? default(Color) : (Color)color40; } set { color40 = value; } }
    /// <summary>
    /// For example, after theme.ThemeColor41 = Colors.Red, the field holds a boxed Color with A
    /// 255, R 255, G 0 and B 0, and reading ThemeColor41 gives back those four values. Before that
    /// assignment the read gave 0, 0, 0, 0.
    /// </summary>
    private object color41;
    public Color ThemeColor41 { get { return color41 == null ? default(Color) : (Color)color41; } set { color41 = value; } }
    private object color42;
    public Color ThemeColor42 { get { return color42 == null ? default(Color) : (Color)color42; } set { color42 = value; } }
    private object color43;
    public Color ThemeColor43 { get { return color43 == null ? default(Color) : (Color)color43; } set { color43 = value; } }
    private object color44;
    public Color ThemeColor44 { get { return color44 == null ? default(Color) : (Color)color44; } set { color44 = value; } }
    private object color45;
    public Color ThemeColor45 { get { return color45 == null ? default(Color) : (Color)color45; } set { color45 = value; } }
    private object color46;
    public Color ThemeColor46 { get { return color46 == null ? default(Color) : (Color)color46; } set { color46 = value; } }
    private object color47;
    public Color ThemeColor47 { get { return color47 == null ? default(Color) : (Color)color47; } set { color47 = value; } }
    private object color48;
    public Color ThemeColor48 { get { return color48 == null ? default(Color) : (Color)color48; } set { color48 = value; } }
    private object color49;
    public Color ThemeColor49 { get { return color49 == null ? default(Color) : (Color)color49; } set { color49 = value; } }
    private object color50;
    public Color ThemeColor50 { get { return color50 == null ? default(Color) : (Color)color50; } set { color50 = value; } }
    /// <summary>
    /// Each assignment stores the Color in a newly allocated box, while a read only unboxes and
    /// allocates nothing. Setting the same slot twice therefore leaves no link between the old and
    /// new values.
    /// </summary>
    private object color51;
    public Color ThemeColor51 { get { return color51 == null ? default(Color) : (Color)color51; } set { color51 = value; } }
    private object color52;
    public Color ThemeColor52 { get { return color52 == null ? default(Color) : (Color)color52; } set { color52 = value; } }
    private object color53;
    public Color ThemeColor53 { get { return color53 == null ? default(Color) : (Color)color53; } set { color53 = value; } }
    private object color54;
    public Color ThemeColor54 { get { return color54 == null ? default(Color) : (Color)color54; } set { color54 = value; } }
    private object color55;
    public Color ThemeColor55 { get { return color55 == null ? default(Color) : (Color)color55; } set { color55 = value; } }
    private object color56;
    public Color ThemeColor56 { get { return color56 == null ? default(Color) : (Color)color56; } set { color56 = value; } }
    private object color57;
    public Color ThemeColor57 { get { return color57 == null ? default(Color) : (Color)color57; } set { color57 = value; } }
    private object color58;
    public Color ThemeColor58 { get { return color58 == null ? default(Color) : (Color)color58; } set { color58 = value; } }
    private object color59;
    public Color ThemeColor59 { get { return color59 == null ? default(Color) : (Color)color59; } set { color59 = value; } }
    private object color60;
    public Color ThemeColor60 { get { return color60 == null ? default(Color) : (Color)color60; } set { color60 = value; } }
    private object color61;
    public Color ThemeColor61 { get { return color61 == null ? default(Color) : (Color)color61; } set { color61 = value; } }
    /// <summary>
    /// Unlike the single colours, the array slots have no null test. A cast of a null reference to
    /// Color[] succeeds and yields null, so an unset array reads as null and indexing it throws
    /// NullReferenceException.
    /// </summary>
    private object colorsA;
    public Color[] ThemeColorsA { get { return (Color[])colorsA; } set { colorsA = value; } }
    /// <summary>
    /// The getter returns the stored array itself, not a copy. Writing an element through
    /// ThemeColorsB therefore changes what every later read, and every copy of this theme, sees.
    /// </summary>
    private object colorsB;
    public Color[] ThemeColorsB { get { return (Color[])colorsB; } set { colorsB = value; } }
    /// <summary>
    /// Like the arrays, a font slot returns null when unset, since casting a null object to
    /// FontFamily gives null. Code that reads Source or any other member from an unset font slot
    /// gets NullReferenceException.
    /// </summary>
    private object fontFamily01;
    public FontFamily ThemeFontFamily01 { get { return (FontFamily)fontFamily01; } set { fontFamily01 = value; } }
    private object fontFamily02;
    public FontFamily ThemeFontFamily02 { get { return (FontFamily)fontFamily02; } set { fontFamily02 = value; } }
    private object fontFamily03;
    public FontFamily ThemeFontFamily03 { get { return (FontFamily)fontFamily03; } set { fontFamily03 = value; } }
    private object fontFamily04;
    public FontFamily ThemeFontFamily04 { get { return (FontFamily)fontFamily04; } set { fontFamily04 = value; } }
    private object fontFamily05;
    public FontFamily ThemeFontFamily05 { get { return (FontFamily)fontFamily05; } set { fontFamily05 = value; } }
    private object fontFamily06;
    public FontFamily ThemeFontFamily06 { get { return (FontFamily)fontFamily06; } set { fontFamily06 = value; } }
    private object fontFamily07;
    public FontFamily ThemeFontFamily07 { get { return (FontFamily)fontFamily07; } set { fontFamily07 = value; } }
    private object fontFamily08;
    public FontFamily ThemeFontFamily08 { get { return (FontFamily)fontFamily08; } set { fontFamily08 = value; } }
    private object fontFamily09;
    public FontFamily ThemeFontFamily09 { get { return (FontFamily)fontFamily09; } set { fontFamily09 = value; } }
    private object fontFamily10;
    public FontFamily ThemeFontFamily10 { get { return (FontFamily)fontFamily10; } set { fontFamily10 = value; } }
    private object fontFamily11;
    public FontFamily ThemeFontFamily11 { get { return (FontFamily)fontFamily11; } set { fontFamily11 = value; } }
    private object fontFamily12;
    public FontFamily ThemeFontFamily12 { get { return (FontFamily)fontFamily12; } set { fontFamily12 = value; } }
    /// <summary>
    /// Each font slot has its own field, so setting one slot to null clears only that slot, and its
    /// getter then returns null again.
    /// </summary>
    private object fontFamily13;
    public FontFamily ThemeFontFamily13 { get { return (FontFamily)fontFamily13; } set { fontFamily13 = value; } }
    private object fontFamily14;
    public FontFamily ThemeFontFamily14 { get { return (FontFamily)fontFamily14; } set { fontFamily14 = value; } }
    private object fontFamily15;
    public FontFamily ThemeFontFamily15 { get { return (FontFamily)fontFamily15; } set { fontFamily15 = value; } }
    private object fontFamily16;
    public FontFamily ThemeFontFamily16 { get { return (FontFamily)fontFamily16; } set { fontFamily16 = value; } }
    private object fontFamily17;
    public FontFamily ThemeFontFamily17 { get { return (FontFamily)fontFamily17; } set { fontFamily17 = value; } }
    private object fontFamily18;
    public FontFamily ThemeFontFamily18 { get { return (FontFamily)fontFamily18; } set { fontFamily18 = value; } }
    private object fontFamily19;
    public FontFamily ThemeFontFamily19 { get { return (FontFamily)fontFamily19; } set { fontFamily19 = value; } }
    private object fontFamily20;
    public FontFamily ThemeFontFamily20 { get { return (FontFamily)fontFamily20; } set { fontFamily20 = value; } }
    private object fontFamily21;
    public FontFamily ThemeFontFamily21 { get { return (FontFamily)fontFamily21; } set { fontFamily21 = value; } }
    private object fontFamily22;
    public FontFamily ThemeFontFamily22 { get { return (FontFamily)fontFamily22; } set { fontFamily22 = value; } }
    private object fontFamily23;
    public FontFamily ThemeFontFamily23 { get { return (FontFamily)fontFamily23; } set { fontFamily23 = value; } }
    /// <summary>
    /// The sizes need no object field because double is not a WPF type. In a default theme they
    /// start at 0.0, and nothing here rejects zero or negative values, so an unfilled size slot
    /// reads as 0.
    /// </summary>
    public double ThemeFontSize01;
    public double ThemeFontSize02;
    public double ThemeFontSize03;
    public double ThemeFontSize04;
    public double ThemeFontSize05;
    public double ThemeFontSize06;
    public double ThemeFontSize07;
    public double ThemeFontSize08;
    public double ThemeFontSize09;
    public double ThemeFontSize10;
    public double ThemeFontSize11;
    public double ThemeFontSize12;
    public double ThemeFontSize13;
    public double ThemeFontSize14;
    public double ThemeFontSize15;
    public double ThemeFontSize16;
    public double ThemeFontSize17;
    public double ThemeFontSize18;
    public double ThemeFontSize19;
    public double ThemeFontSize20;
    public double ThemeFontSize21;
    public double ThemeFontSize22;
    public double ThemeFontSize23;
    /// <summary>
    /// Like the sizes, the text styles are public fields stored directly, so each starts at the
    /// default value of TextAppearance and is read and assigned without any conversion.
    /// </summary>
    public TextAppearance ThemeTextStyle01;
    public TextAppearance ThemeTextStyle02;
    public TextAppearance ThemeTextStyle03;
    public TextAppearance ThemeTextStyle04;
    public TextAppearance ThemeTextStyle05;
    public TextAppearance ThemeTextStyle06;
    public TextAppearance ThemeTextStyle07;
    public TextAppearance ThemeTextStyle08;
    public TextAppearance ThemeTextStyle09;
    public TextAppearance ThemeTextStyle10;
    public TextAppearance ThemeTextStyle11;
    public TextAppearance ThemeTextStyle12;
    public TextAppearance ThemeTextStyle13;
    public TextAppearance ThemeTextStyle14;
    public TextAppearance ThemeTextStyle15;
    public TextAppearance ThemeTextStyle16;
    public TextAppearance ThemeTextStyle17;
    public TextAppearance ThemeTextStyle18;
    public TextAppearance ThemeTextStyle19;
    public TextAppearance ThemeTextStyle20;
    public TextAppearance ThemeTextStyle21;
    public TextAppearance ThemeTextStyle22;
    /// <summary>
    /// Style 23 closes the last numbered group. Font, size and style slots all run from 01 to 23,
    /// while colours run to 61, and nothing in the struct ties the nth font to the nth size or
    /// style.
    /// </summary>
    public TextAppearance ThemeTextStyle23;
}
