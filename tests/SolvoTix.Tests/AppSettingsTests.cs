using LeoCalc;
using Xunit;

public class AppSettingsTests
{
    [Fact]
    public void LoadsTheAyanamsaTable()
    {
        AppSettings.LoadAyanamsaTable();
        Assert.True(AppSettings.AyanamsaNames.Length > 0);
    }
}
