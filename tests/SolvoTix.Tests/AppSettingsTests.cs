/*
 * Runs static AppSettings jobs directly: loading the ayanamsa table, turning a stored
 * comma-separated client row into the current chart set and its list entry, saving and loading the
 * muhurta input, expanding resource references, and mapping language codes to names and back. The
 * tests that load a client row clear ClientDataRows first, because the collection is static and
 * shared between tests.
 */
using System;
using System.Resources;
using LeoCalc;
using Xunit;

/// <summary>AppSettings jobs that run without WPF, on the shipped database scripts and resources.</summary>
public class AppSettingsTests
{
    [Fact]
    public void LoadsTheAyanamsaTableFromTheShippedScript()
    {
        AppSettings.LoadAyanamsaTable();

        Assert.Equal(new[] { "Lahiri", "Raman", "Krishnamurti", "Fagan-Bradley" }, AppSettings.AyanamsaNames);
        // Dates are stored year, month, day per row.
        Assert.Equal(new short[] { 1900, 3, 21 }, new[] { AppSettings.AyanamsaDateParts[0], AppSettings.AyanamsaDateParts[1], AppSettings.AyanamsaDateParts[2] });
        // The third argument is the number of decimal places the two values must agree to.
        Assert.Equal(22.4603, AppSettings.AyanamsaValues[0], 4);
        Assert.Equal(0.01396, AppSettings.AyanamsaRates[3], 5);
    }

    [Fact]
    public void BuildsAChartSetAndItsListEntryFromAStoredClientRow()
    {
        AppSettings.ClientDataRows.Clear();
        // The second field 0 comes back as M in the list entry, and the country Ind. comes back as
        // India, as the asserts below expect.
        AppSettings.ClientDataRows.Add(1, "Ravi Kumar,0,15/08/1985,10:30:00,Mumbai,Maharashtra,Mumbai,Ind.,19:04:00:N,72:52:00:E,82:30:00:E,D");

        AppSettings.LoadSetByIndex(1);
        AppSettings.BuildSetEntries();

        SetClass set = AppSettings.CurrentSet;
        Assert.Equal("Ravi Kumar", set.Name);
        Assert.Equal(1985, set.DOB.Year);
        Assert.Equal(30, set.TOB.Minute);
        Assert.Equal("India", set.Country);
        Assert.Equal("S", set.CountryTimeCorr);
        Assert.Equal(19, set.Latitude.Deg);
        Assert.Equal('E', set.Longitude.Direction);
        // With a one-character last field such as D, the loaded set gets a time correction of -1
        // and the country time correction S.
        Assert.Equal(-1d, set.TCor);
        Assert.Equal("", set.GroupName);
        Assert.Equal("Ravi Kumar,M,15/08/1985,10:30:00,Mumbai,India", AppSettings.ChartEntries[0].Details);
    }

    [Fact]
    public void AClientRowWhoseTimeCorrectionIsNotOneCharacterIsRefused()
    {
        AppSettings.ClientDataRows.Clear();
        // The last field here is 82:30E, six characters long, and the load must throw a
        // FormatException rather than accept it.
        AppSettings.ClientDataRows.Add(1, "Ms.,1,01/01/2000,06:00:00,Delhi,,,Ind.,28:39:00:N,77:13:00:E,82:30:00:E,82:30E");

        Assert.Throws<FormatException>(() => AppSettings.LoadSetByIndex(1));
    }

    [Fact]
    public void SavesTheMuhurtaInputThenLoadsIt()
    {
        AppSettings.SaveMuhurtaInput("1#2#13/12/2026");
        Assert.Equal("1#2#13/12/2026", AppSettings.LoadMuhurtaInput());

        // Saving null must not give null back; the next load returns an empty string.
        AppSettings.SaveMuhurtaInput(null);
        Assert.Equal("", AppSettings.LoadMuhurtaInput());
    }

    [Fact]
    public void ExpandsAResourceReferenceIntoTheEntriesItNames()
    {
        ResourceManager resources = AppSettings.CreateResourceManager("English");
        // The expected result is the text before the *#* marker, then Sunday and Saturday, the
        // names at the two ends of the range 0-6.
        Assert.Equal(new[] { "Days", "Sunday", "Saturday" }, AppSettings.ExpandResourceTemplate("Days*#*%$&AstroDayNm(0-6)", ref resources));

        // Hindi has its own resource set; every other language reads the general one.
        ResourceManager hindi = AppSettings.CreateResourceManager("Hindi");
        Assert.Equal("रविवार", AppSettings.ExpandResourceTemplate("%$&AstroDayNm(0)", ref hindi)[0]);
    }

    [Fact]
    public void AResourceReferencePastTheLastEntryFails()
    {
        ResourceManager resources = AppSettings.CreateResourceManager("English");
        // Index 7 lies past the day names numbered 0 to 6, so the expansion throws.
        Assert.Throws<IndexOutOfRangeException>(() => AppSettings.ExpandResourceTemplate("%$&AstroDayNm(7)", ref resources));
    }

    [Fact]
    public void LanguageCodesAndNamesAreInverse()
    {
        // Each code from 0 to 12 must give a name that maps back to the same code.
        for (int code = 0; code <= 12; code++)
            Assert.Equal(code, AppSettings.LanguageCodeFromName(AppSettings.LanguageNameFromCode(code)));
        // Code 13 lies past that range and falls back to English, and the name Bangali maps to
        // code 0.
        Assert.Equal("English", AppSettings.LanguageNameFromCode(13));
        Assert.Equal(0, AppSettings.LanguageCodeFromName("Bangali"));
    }
}
