/*
 * Tests the article lists, article pages and search over HTTP, reading list calls as JSON and
 * pages as decoded HTML. All but one test share the fixture's database. The test that inserts a
 * row builds its own Portal, so the shared rows stay as the other tests expect. Sorting, category
 * and search filters are set by posting to SetCookie on one client, whose cookie container sends
 * them with the next requests, so the order of calls inside a test matters.
 */
using System.Net;
using System.Text.Json;
using DuoStationRepo.Models;
using Xunit;

namespace DuoStationSupport.Tests;

public class InfoTests : IClassFixture<Portal>
{
    private readonly Portal portal;

    public InfoTests(Portal portal)
    {
        this.portal = portal;
    }

    /// <summary>
    /// Accepts a bare JSON array or an object whose "data" property holds the array. Each element's
    /// idName property is read as an int, and response order is kept so tests can check sorting.
    /// </summary>
    private static async Task<IEnumerable<int>> Ids(HttpClient client, string url, string idName = "InfoId")
    {
        JsonElement json = await Portal.Json(client, url);
        return (json.ValueKind == JsonValueKind.Array ? json : json.GetProperty("data")).EnumerateArray().Select(A => A.GetProperty(idName).GetInt32()).ToList();
    }

    [Theory]
    [InlineData("", "/Info/GetInfo", new[] { 1 })]
    [InlineData("ulf", "/Info/GetInfo", new[] { 2, 1 })]
    [InlineData("hanna", "/Info/GetInfo", new[] { 3, 2, 1 })]
    [InlineData("admin", "/Info/GetKB", new[] { 10, 9 })]
    [InlineData("", "/Info/GetKB", new[] { 9 })]
    [InlineData("david", "/Info/GetFAQ", new[] { 6, 8, 7 })]
    [InlineData("", "/Info/GetFAQ", new[] { 6, 7 })]
    public async Task ArticleListsShowWhatTheVisitorMaySeeUnexpiredAndPublished(string userName, string url, int[] infoIds)
    {
        // An empty user name means an anonymous visitor. Expected ids are compared in order: for
        // example, GetInfo gives only 1 anonymously but 3, 2, 1 for a handler sign-in.
        HttpClient client = userName == "" ? portal.Visitor() : await portal.SignIn(userName);

        Assert.Equal(infoIds, await Ids(client, url));
    }

    [Fact]
    public async Task ArticleListsTakeTheRoleFromTheSignInAndKeepArticlesWithoutATime()
    {
        using Portal own = new Portal();
        // Adds an Info row with no dates set to a private database, since writing it to the shared
        // one would change the lists other tests expect.
        using (DuoSTATIONContext db = new DuoSTATIONContext(own.ConnectionString))
        {
            db.Infos.Add(new Info { InfoId = 12, InfoType = 0, InfoTitle = "Utan tid", InfoVisibility = 2 });
            db.SaveChanges();
        }

        // SignInCookieOnly sends only the login cookie, so the list must take the role from the
        // sign-in. The new row 12 is expected first.
        Assert.Equal(new[] { 12, 3, 2, 1 }, await Ids(await own.SignInCookieOnly("hanna"), "/Info/GetInfo"));
    }

    [Theory]
    [InlineData("InfoIndex", "/info")]
    [InlineData("FAQIndex", "/faq")]
    [InlineData("KBIndex", "/kb")]
    public async Task ArticlePagesListThroughTheirCall(string page, string url)
    {
        string html = await Portal.Page(portal.Visitor(), url);

        Assert.Contains("<tbody id=\"articles\">", html);
        // Derives the list call from the page name, for example "FAQIndex" becomes "/Info/GetFAQ".
        Assert.Contains("/Info/Get" + page.Replace("Index", ""), html);
    }

    [Fact]
    public async Task FAQSortsByTitleAndNarrowsToTheChosenCategory()
    {
        HttpClient client = portal.Visitor();
        // alt2 is expected to sort by title. Each later category cookie replaces the earlier one,
        // so each Ids call sees only the cookies posted before it.
        await client.PostAsync("/Info/SetCookie?cookie=FAQFilter&value=alt2", null);
        IEnumerable<int> byTitle = await Ids(client, "/Info/GetFAQ");
        await client.PostAsync("/Info/SetCookie?cookie=FAQCategoryFilter&value=1_1_1", null);
        IEnumerable<int> toner = await Ids(client, "/Info/GetFAQ");
        await client.PostAsync("/Info/SetCookie?cookie=FAQCategoryFilter&value=2", null);
        IEnumerable<int> software = await Ids(client, "/Info/GetFAQ");
        // A KB category cookie is set last and checked against GetKB. The FAQ page is then
        // expected to carry the last FAQ category, 2.
        await client.PostAsync("/Info/SetCookie?cookie=KBCategoryFilter&value=1_1", null);

        Assert.Equal(new[] { 7, 6 }, byTitle);
        Assert.Equal(new[] { 7 }, toner);
        Assert.Equal(new[] { 6 }, software);
        Assert.Equal(new[] { 9 }, await Ids(client, "/Info/GetKB"));
        Assert.Contains("category = \"2\"", await Portal.Page(client, "/faq"));
    }

    [Fact]
    public async Task ArticleDetailsShowTextCategoryRatingAndVisibility()
    {
        HttpClient client = portal.Visitor();

        string info = await Portal.Page(client, "/info/infodetails/1");
        string faq = await Portal.Page(client, "/info/faqdetails/7");
        // Article 3 is read as a signed-in handler, because an anonymous request for it is
        // expected to give 404 below.
        string hidden = await Portal.Page(await portal.SignIn("hanna"), "/info/infodetails/3");

        foreach (string text in new[] { "Driftstopp i helgen", "Servrarna uppdateras på lördag.", "2030-12-31", "4.5", "<td>All</td>" })
        {
            Assert.Contains(text, info);
        }
        Assert.Contains("Öppna luckan och byt kassett.", faq);
        Assert.Contains("Hårdvara / Skrivare / Toner", faq);
        Assert.Contains("<td>Assigned to</td>", hidden);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/info/infodetails/3")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/info/faqdetails/8")).StatusCode);
        // For an anonymous client, /info/3 is expected to leave out article 3's title, while
        // /faq/7 and /kb/9 link to their detail pages.
        Assert.DoesNotContain("Serverbyte", await Portal.Page(client, "/info/3"));
        Assert.Contains("href=\"/info/faqdetails/7\">Byta toner</a>", await Portal.Page(client, "/faq/7"));
        Assert.Contains("href=\"/info/infodetails/9\">Felkod 49 på skrivaren</a>", await Portal.Page(client, "/kb/9"));
    }

    [Fact]
    public async Task SearchFindsCasesAndArticlesInAnyLetterCaseAndFiltersByType()
    {
        HttpClient client = await portal.SignIn("hanna");
        // With no SearchValue cookie yet, search is expected to return nothing. Ids come from the
        // "Id" property, not "InfoId".
        IEnumerable<int> none = await Ids(client, "/Search/GetSearchResult", "Id");
        // Upper-case search text is expected to match mixed-case text. One id list holds case 1
        // together with articles 7 and 9.
        await client.PostAsync("/Search/SetCookie?cookie=SearchValue&value=SKRIVAREN", null);
        IEnumerable<int> all = await Ids(client, "/Search/GetSearchResult", "Id");
        await client.PostAsync("/Search/SetCookie?cookie=SearchTypeFilter&value=2", null);
        IEnumerable<int> kb = await Ids(client, "/Search/GetSearchResult", "Id");
        await client.PostAsync("/Search/SetCookie?cookie=SearchTypeFilter&value=3", null);
        IEnumerable<int> cases = await Ids(client, "/Search/GetSearchResult", "Id");

        Assert.Empty(none);
        Assert.Equal(new[] { 1, 7, 9 }, all);
        Assert.Equal(new[] { 9 }, kb);
        Assert.Equal(new[] { 1 }, cases);
        string page = await Portal.Page(client, "/search");
        Assert.Contains("value=\"SKRIVAREN\"", page);
        // The search page is expected to write the search text and type filter from the cookies
        // back into its markup.
        Assert.Contains("type').value = 3", page);
    }
}
