/*
 * Calls the data access layers directly, without the web app. The connection string field is set
 * by TestDatabase.Create(), and xUnit builds a new class instance for each test, so each test
 * calls Create again.
 */
using DuoStationRepo.Models;
using DuoStationRepo.Models.DataAccess;
using DuoStationRepo.Models.ViewModel;
using Xunit;

namespace DuoStationSupport.Tests;

public class DataAccessTests
{
    private readonly string connectionString = TestDatabase.Create();

    [Fact]
    public void GetCasesPagesByIndexAndSortsAndCountsEveryRow()
    {
        CasesDataAccessLayer objCase = new CasesDataAccessLayer(connectionString);
        List<SortingViewModel> byName = new List<SortingViewModel> { new SortingViewModel { ColumnName = "name", IsDescending = false } };

        // Sorted by name, arguments 2 and 1 give hanna's second pair of rows; a final true returns
        // all 4 rows instead. Arguments 1 and 0 with createddate descending give only the newest
        // case, id 4.
        List<CaseViewModel> secondPage = objCase.GetCases(2, 1, 0, byName, "hanna", false).ToList();
        List<CaseViewModel> all = objCase.GetCases(2, 1, 0, byName, "hanna", true).ToList();
        List<CaseViewModel> newestFirst = objCase.GetCases(1, 0, 0, new List<SortingViewModel> { new SortingViewModel { ColumnName = "createddate", IsDescending = true } }, "hanna", false).ToList();

        Assert.Equal(new[] { "Office startar inte", "Skrivaren skriver inte ut" }, secondPage.Select(C => C.Name));
        Assert.Equal(4, all.Count);
        Assert.Equal("Skolan", all.First(C => C.CaseId == 1).Organisation);
        Assert.Equal(4, Assert.Single(newestFirst).CaseId);
    }

    [Fact]
    public void GetUserDataByNameMatchesTheGroupOrAnyGroupWhenEmpty()
    {
        UserDataAccessLayer objUser = new UserDataAccessLayer(connectionString);

        // An empty group matches any group; a wrong group or an unknown name gives null.
        Assert.Equal("Hanna Handläggare", objUser.GetUserDataByName("hanna", "DUO").UserFullName);
        Assert.NotNull(objUser.GetUserDataByName("hanna", ""));
        Assert.Null(objUser.GetUserDataByName("hanna", "OTHER"));
        Assert.Null(objUser.GetUserDataByName("nobody", ""));
    }

    [Fact]
    public void CategoryTextsNameTheDeepestLevelOrTheWholePath()
    {
        CasesDataAccessLayer objCase = new CasesDataAccessLayer(connectionString);

        // GetCategoryText names the deepest level given; GetCategoryTextCombined joins the levels
        // with " / "; all null gives an empty string.
        Assert.Equal("Toner", objCase.GetCategoryText(1, 1, 1));
        Assert.Equal("Skrivare", objCase.GetCategoryText(1, 1, null));
        Assert.Equal("", objCase.GetCategoryText(null, null, null));
        Assert.Equal("Hårdvara / Skrivare / Toner", objCase.GetCategoryTextCombined(1, 1, 1));
        Assert.Equal("Programvara", objCase.GetCategoryTextCombined(2, null, null));
    }

    [Fact]
    public void AddCaseHandsBackTheNewIdAndLeavesItOnTheCase()
    {
        CasesDataAccessLayer objCase = new CasesDataAccessLayer(connectionString);
        Case myCase = new Case { CaseName = "Test", CaseType = 1, CaseStatus = 0 };

        int id = objCase.AddCase(myCase);

        // The seeded cases end at 5, so the next id is 6. AddCase also writes it back to the
        // entity and stores a non-empty unique id.
        Assert.Equal(6, id);
        Assert.Equal(id, myCase.CaseId);
        Assert.NotEqual(Guid.Empty, objCase.GetCaseData(id).CaseUniqueId);
    }

    [Fact]
    public void AddCaseDeviceSavesAnExistingLinkInPlaceAndNothingForNull()
    {
        DeviceDataAccessLayer objDevice = new DeviceDataAccessLayer(connectionString);
        CaseDevice link = objDevice.GetAllCaseDevices().Single(D => D.CaseId == 1);
        link.CaseDeviceName = "PC-001";

        // An existing link is updated (1 row), a new link adds one, and null saves nothing and
        // gives 0, leaving two links.
        Assert.Equal(1, objDevice.AddCaseDevice(link));
        Assert.Equal(1, objDevice.AddCaseDevice(new CaseDevice { CaseId = 2, CaseDeviceName = "PC-002" }));
        Assert.Equal(0, objDevice.AddCaseDevice(null));
        Assert.Equal(new[] { "PC-001", "PC-002" }, objDevice.GetAllCaseDevices().Select(D => D.CaseDeviceName));
    }
}
