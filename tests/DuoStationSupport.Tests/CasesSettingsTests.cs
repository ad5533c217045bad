/*
 * Reads the shipped case settings file under TestDatabase.Root/DuoStationSupport. The constructor
 * loads it, so xUnit reloads it for each test and reports errorMessage when loading fails. The
 * tests check type order, thirteen statuses per type and mail-rule matching.
 */
using Xunit;

namespace DuoStationSupport.Tests;

public class CasesSettingsTests
{
    private readonly dsCasesSettingsManager settingsManager = new dsCasesSettingsManager(Path.Combine(TestDatabase.Root, "DuoStationSupport"));

    public CasesSettingsTests()
    {
        Assert.True(settingsManager.LoadFromFile(), settingsManager.errorMessage);
    }

    [Fact]
    public void ShippedFileListsEveryTypeInOrderWithThirteenStatuses()
    {
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 0 }, settingsManager.GetCaseTypesByOrder().Select(T => T.Value));
        Assert.All(Enumerable.Range(0, 7), T => Assert.Equal(13, settingsManager.GetSettingsByCaseType(T).StatusSettings.Count));
        Assert.True(settingsManager.SupportCasesSettings.StatusSettings[0].Log);
        Assert.False(settingsManager.SupportCasesSettings.StatusSettings[11].Show);
    }

    [Theory]
    [InlineData("Skrivaren", "toner slut", 1)]
    [InlineData("Printer broken", "", 1)]
    [InlineData("Hjälp", "nätverket går inte", 5)]
    [InlineData("Ingen wifi", "", 5)]
    [InlineData("Ingen wire", "", -1)]
    [InlineData("Skrivaren", "fastnar", -1)]
    [InlineData("Skrivaren", "xtoner", -1)]
    public void MailRulesNeedEveryMaskOfAGroupAndMatchWildcards(string subject, string text, int caseType)
    {
        // A subject and text get a type only when every mask of one rule group matches with
        // wildcards. No match gives null, recorded as -1, as for "Ingen wire" or "xtoner".
        dsCaseSettings cs = settingsManager.GetCaseSettings(subject, text);

        Assert.Equal(caseType, cs == null ? -1 : cs.CaseType);
    }
}
