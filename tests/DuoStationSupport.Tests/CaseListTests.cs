/*
 * Checks the case lists, case pages and status list through the portal, signing in as users of
 * different levels. List filters and view state are set with /Case/SetCookie before the request
 * that reads them, and JSON answers are compared by case id. GetCaseList and GetAllCases return
 * plain arrays, GetCases an object with Count and Cases, and GetStatuses one with data.
 */
using System.Text.Json;
using Xunit;

namespace DuoStationSupport.Tests;

public class CaseListTests : IClassFixture<Portal>
{
    private readonly Portal portal;

    public CaseListTests(Portal portal)
    {
        this.portal = portal;
    }

    [Fact]
    public async Task CasesListPagesAndSortsTheCasesThroughGetCases()
    {
        HttpClient client = await portal.SignIn("admin");
        Assert.Contains("<tbody id=\"cases\">", await Portal.Page(client, "/cases"));

        // Sorted by Name descending, skip 2 and take 2 give the third and fourth rows, ids 3 and
        // 2, while Count stays at the 4 rows admin gets from this endpoint.
        JsonElement page = await Portal.Json(client, "/Case/GetCases?skip=2&take=2&sort[0].selector=Name&sort[0].desc=true");

        Assert.Equal(4, page.GetProperty("Count").GetInt32());
        Assert.Equal(new[] { 3, 2 }, page.GetProperty("Cases").EnumerateArray().Select(C => C.GetProperty("CaseId").GetInt32()));
    }

    /// <summary>
    /// Each row pairs a CaseFilterValue and a CaseStatusFilterValue with the ids expected for user
    /// hanna and organisation IT-avdelningen. An empty status applies no status filter, so alt6
    /// alone gives all five cases.
    /// </summary>
    [Theory]
    [InlineData("alt1", "", new[] { 1, 3, 5 })]
    [InlineData("alt2", "", new int[0])]
    [InlineData("alt3", "", new[] { 1, 3, 5 })]
    [InlineData("alt4", "", new[] { 2 })]
    [InlineData("alt5", "", new[] { 1, 2, 3, 5 })]
    [InlineData("alt6", "", new[] { 1, 2, 3, 4, 5 })]
    [InlineData("alt7", "", new[] { 3 })]
    [InlineData("alt6", "1", new[] { 1, 2 })]
    [InlineData("alt6", "2", new[] { 4 })]
    [InlineData("alt6", "3", new[] { 3, 5 })]
    [InlineData("alt5", "1", new[] { 1, 2 })]
    public async Task WhoAndStatusFiltersNarrowTheCaseList(string who, string status, int[] caseIds)
    {
        HttpClient client = await portal.SignIn("admin");
        // Both filters are set as cookies and read by the GetCaseList request that follows.
        await client.PostAsync("/Case/SetCookie?cookie=CaseFilterValue&value=" + who + "&session=false", null);
        await client.PostAsync("/Case/SetCookie?cookie=CaseStatusFilterValue&value=" + status + "&session=false", null);

        JsonElement cases = await Portal.Json(client, "/Case/GetCaseList?user=hanna&organisation=IT-avdelningen");

        Assert.Equal(caseIds, cases.EnumerateArray().Select(C => C.GetProperty("CaseId").GetInt32()));
    }

    /// <summary>
    /// A visitor and the plain user ulf get no cases from any of the three endpoints; hanna, david
    /// and helena get more cases in turn.
    /// </summary>
    [Theory]
    [InlineData("", new int[0])]
    [InlineData("ulf", new int[0])]
    [InlineData("hanna", new[] { 1, 3, 5 })]
    [InlineData("david", new[] { 1, 2, 4, 5 })]
    [InlineData("helena", new[] { 1, 2, 3, 4, 5 })]
    public async Task CaseListsGiveOnlyTheCasesTheUsersLevelAllows(string userName, int[] caseIds)
    {
        HttpClient client = userName == "" ? portal.Visitor() : await portal.SignIn(userName);

        JsonElement list = await Portal.Json(client, "/Case/GetCaseList?user=&organisation=");
        JsonElement all = await Portal.Json(client, "/Case/GetAllCases");
        JsonElement page = await Portal.Json(client, "/Case/GetCases?skip=0&take=10");

        Assert.Equal(caseIds, list.EnumerateArray().Select(C => C.GetProperty("CaseId").GetInt32()));
        Assert.Equal(caseIds, all.EnumerateArray().Select(C => C.GetProperty("CaseId").GetInt32()));
        // GetCases leaves out case 5 for each user here, and its order is not fixed without a
        // sort, so its ids are sorted before comparing.
        Assert.Equal(caseIds.Where(C => C != 5), page.GetProperty("Cases").EnumerateArray().Select(C => C.GetProperty("CaseId").GetInt32()).Order());
    }

    [Fact]
    public async Task CasesListKeepsSearchPageSizeAndOpensARoutedCase()
    {
        HttpClient client = await portal.SignIn("hanna");
        // A session cookie holds the search text and a lasting one the page size; /cases/1 must
        // echo both and link case 1.
        await client.PostAsync("/Case/SetCookie?cookie=CaseSearchValue&value=Office&session=true", null);
        await client.PostAsync("/Case/SetCookie?cookie=PageSize&value=20&session=false", null);

        string page = await Portal.Page(client, "/cases/1");

        Assert.Contains("value=\"Office\"", page);
        Assert.Contains("pageSize = 20", page);
        Assert.Contains("href=\"/case/caseDetails/1\">Skrivaren skriver inte ut</a>", page);
        // The old Case.aspx?id= address, /cases/new and a visitor's login message are checked as
        // well.
        Assert.Contains("Skrivaren skriver inte ut", await Portal.Page(client, "/Case.aspx?id=1"));
        Assert.Contains("id=\"newCase\"", await Portal.Page(client, "/cases/new"));
        Assert.Contains("You must be logged in", await Portal.Page(portal.Visitor(), "/cases"));
    }

    [Fact]
    public async Task CaseDetailsShowTheCaseItsEventsNewestFirstAndItsDocuments()
    {
        HttpClient client = await portal.SignIn("hanna");

        string page = await Portal.Page(client, "/case/caseDetails/1");
        JsonElement events = await Portal.Json(client, "/Case/getCaseEventList?caseId=1");

        // The page shows the case number, the name, a document link and the category tree query;
        // getCaseEventList gives the events newest first, ids 2 then 1.
        Assert.Contains("DS#000001", page);
        Assert.Contains("value=\"Skrivaren skriver inte ut\"", page);
        Assert.Contains("href=\"/openDocument?docId=33333333-0000-0000-0000-000000000001\">manual.txt</a>", page);
        Assert.Contains("GetCategoryTree?category1=1&category2=1&category3=1", page);
        Assert.Equal(new[] { 2, 1 }, events.EnumerateArray().Select(E => E.GetProperty("CaseEventId").GetInt32()));
    }

    [Fact]
    public async Task PlainUserGetsNoListButTheLinksAndOnlyTheCasesTheyReported()
    {
        // ulf gets no case table at /cases or at the old address. ulf is refused case 3, its
        // events and event 3, with none of their text leaking, yet can open case 1.
        HttpClient client = await portal.SignIn("ulf");

        string list = await Portal.Page(client, "/cases");

        Assert.Contains("No cases", list);
        Assert.DoesNotContain("<tbody id=\"cases\">", list);
        string oldAddress = await Portal.Page(client, "/Case.aspx?id=1");
        Assert.Contains("href=\"/case/caseDetails/1\"", oldAddress);
        Assert.Contains("No cases", oldAddress);
        Assert.DoesNotContain("<tbody id=\"cases\">", oldAddress);
        foreach (string url in new[] { "/case/caseDetails/3", "/caseEvents/3", "/caseEventDetails/3" })
        {
            string refused = await Portal.Page(client, url);
            Assert.Contains("You don't have access to this page", refused);
            Assert.DoesNotContain("Nätverket är nere", refused);
            Assert.DoesNotContain("Switch omstartad.", refused);
        }
        Assert.Contains("value=\"Skrivaren skriver inte ut\"", await Portal.Page(client, "/case/caseDetails/1"));
    }

    [Fact]
    public async Task StatusListShowsOnlyTheStatusesOfTheSelectedType()
    {
        HttpClient client = await portal.SignIn("hanna");

        // The SelectedType cookie decides which statuses GetStatuses returns: type 1 gives the 11
        // ids 0 to 10, type 2 gives 13 rows, and entry 9 of type 1 reads Done.
        await client.PostAsync("/Case/SetCookie?cookie=SelectedType&value=1&session=false", null);
        JsonElement support = await Portal.Json(client, "/Case/GetStatuses");
        await client.PostAsync("/Case/SetCookie?cookie=SelectedType&value=2&session=false", null);
        JsonElement purchase = await Portal.Json(client, "/Case/GetStatuses");

        Assert.Equal(Enumerable.Range(0, 11), support.GetProperty("data").EnumerateArray().Select(S => S.GetProperty("Id").GetInt32()));
        Assert.Equal(13, purchase.GetProperty("data").GetArrayLength());
        Assert.Equal("Done", support.GetProperty("data")[9].GetProperty("Text").GetString());
    }

    [Fact]
    public async Task ErrorPageShows()
    {
        // A visitor can open the error page.
        Assert.Contains("Request ID", await Portal.Page(portal.Visitor(), "/Case/Error"));
    }
}
