/*
 * Covers signing in and out, password checks, the user list and user details through the portal's
 * HTTP endpoints. Most tests share one Portal fixture. The test that adds and removes a user
 * builds its own Portal, so the shared database keeps its seeded users. A sign-in is judged by its
 * UserRole cookie and by whether pages show the Logout link. List filters, search and page size
 * are set by SetCookie calls on the same client before the pages read them.
 */
using System.Net;
using System.Text.Json;
using DuoStationRepo.Models;
using Xunit;

namespace DuoStationSupport.Tests;

public class UserTests : IClassFixture<Portal>
{
    /// <summary>
    /// Id of the hanna user in the fixture database, used in the list and details URLs.
    /// </summary>
    private const string HannaId = "22222222-0000-0000-0000-000000000002";
    private readonly Portal portal;

    public UserTests(Portal portal)
    {
        this.portal = portal;
    }

    [Theory]
    [InlineData("admin", "A")]
    [InlineData("hanna", "H")]
    [InlineData("david", "D")]
    [InlineData("helena", "HD")]
    [InlineData("ulf", "")]
    public async Task SignInFromTheFormGivesTheRoleOfTheUsersFlags(string userName, string role)
    {
        HttpClient client = portal.Visitor();
        Assert.Contains("name=\"UserName\"", await Portal.Page(client, "/User/LoginPartial"));

        HttpResponseMessage response = await client.PostAsync("/User/Login", Portal.Form(("UserName", userName), ("Password", "secret")));

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // All Set-Cookie headers are joined, so the UserRole value is found whichever header
        // carries it. The trailing ";" keeps "UserRole=H" from matching "UserRole=HD" and lets the
        // empty role match "UserRole=;".
        Assert.Contains("UserRole=" + role + ";", string.Join("\n", response.Headers.GetValues("Set-Cookie")));
        Assert.Contains("href=\"/User/Logout\"", await Portal.Page(client, "/"));
    }

    [Theory]
    [InlineData("nobody", "id=\"userNameError\"")]
    [InlineData("adam", "id=\"passwordError\"")]
    public async Task UnknownAndDirectoryUsersAreRefusedWithTheFormsMessage(string userName, string message)
    {
        HttpClient client = portal.Visitor();

        // Refused logins are expected to answer 403. The login form then marks the name field for
        // an unknown user and the password field for a directory user.
        HttpResponseMessage response = await client.PostAsync("/User/Login", Portal.Form(("UserName", userName), ("Password", "secret")));
        string form = await Portal.Page(client, "/User/LoginPartial");

        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
        Assert.Contains(message, form);
        Assert.Contains("href=\"/User/LoginPartial\"", await Portal.Page(client, "/"));
    }

    [Fact]
    public async Task TestPasswordValidationAnswersForNameAndPassword()
    {
        HttpClient client = portal.Visitor();

        // Each pair holds a name and whether it should validate. A DUO\ prefix is expected to be
        // accepted and another domain prefix refused.
        foreach ((string userName, bool valid) in new[] { ("hanna", true), ("DUO\\hanna", true), ("OTHER\\hanna", false), ("nobody", false), ("adam", false) })
        {
            HttpResponseMessage response = await client.PostAsync("/User/TestPasswordValidation", new StringContent(JsonSerializer.Serialize(new { UserName = userName, Password = "secret" }), null, "application/json"));
            // The answer is a JSON string, so the body is "true" or "false" inside quotes.
            Assert.Equal(valid ? "\"true\"" : "\"false\"", await response.Content.ReadAsStringAsync());
        }
    }

    [Fact]
    public async Task SignOutLandsOnTheHomePage()
    {
        HttpClient client = await portal.SignIn("hanna");

        HttpResponseMessage response = await client.GetAsync("/User/Logout");

        // The logout redirect is followed. The final URI and the login link show the user ended up
        // signed out on the home page.
        Assert.Equal("/", response.RequestMessage!.RequestUri!.AbsolutePath);
        Assert.Contains("href=\"/User/LoginPartial\"", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task UsersListPagesSortsAndFiltersByOrganisation()
    {
        HttpClient client = await portal.SignIn("admin");
        Assert.Contains("<tbody id=\"users\">", await Portal.Page(client, "/users"));

        // Asks for users three and four by FullName descending: skip=2 and take=2 give the two
        // names below, while totalCount still counts all 6.
        JsonElement page = await Portal.Json(client, "/User/GetUsers?skip=2&take=2&sort[0].selector=FullName&sort[0].desc=true");
        // alt1 is expected to narrow GetUserList to the given organisation and alt2 to return all
        // 6 users. Logins are sorted before comparing, so row order does not matter.
        await client.PostAsync("/User/SetCookie?cookie=UserFilter&value=alt1", null);
        JsonElement mine = await Portal.Json(client, "/User/GetUserList?organisation=Skolan");
        await client.PostAsync("/User/SetCookie?cookie=UserFilter&value=alt2", null);
        JsonElement all = await Portal.Json(client, "/User/GetUserList?organisation=Skolan");

        Assert.Equal(6, page.GetProperty("totalCount").GetInt32());
        Assert.Equal(new[] { "Hanna Handläggare", "David Beslut" }, page.GetProperty("data").EnumerateArray().Select(U => U.GetProperty("FullName").GetString()));
        Assert.Equal(new[] { "david", "helena", "ulf" }, mine.EnumerateArray().Select(U => U.GetProperty("LoginName").GetString()).Order());
        Assert.Equal(6, all.GetArrayLength());
    }

    [Fact]
    public async Task UsersListKeepsSearchAndPageSizeAndIsOnlyForAdministrators()
    {
        HttpClient admin = await portal.SignIn("admin");
        await admin.PostAsync("/User/SetCookie?cookie=Search&value=Hanna", null);
        await admin.PostAsync("/User/SetCookie?cookie=PageSize&value=20", null);

        // The routeValue id is expected to show that user's link. The Search and PageSize cookies
        // set above are written back into the page.
        string page = await Portal.Page(admin, "/users?routeValue=" + HannaId);

        Assert.Contains("value=\"Hanna\"", page);
        Assert.Contains("pageSize = 20", page);
        Assert.Contains("Hanna Handläggare</a>", page);
        // A non-administrator is expected to get a success page with an access message, since Page
        // fails on any error status.
        Assert.Contains("You don't have access to this page", await Portal.Page(await portal.SignIn("hanna"), "/users"));
    }

    [Fact]
    public async Task UserDetailsShowTheSignedInUserAndOthersOnlyToAnAdministrator()
    {
        HttpClient client = await portal.SignIn("ulf");
        HttpClient admin = await portal.SignIn("admin");

        string hanna = await Portal.Page(admin, "/user/userdetails/" + HannaId);
        string me = await Portal.Page(client, "/user/userdetails/me");

        Assert.Contains("hanna@duo.test", hanna);
        Assert.Contains("IT-avdelningen", hanna);
        Assert.Contains("Ulf Användare", me);
        Assert.Contains("Skolan", me);
        // Another user's details are expected to give 404 to a non-administrator, while "me" shows
        // the signed-in user.
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/user/userdetails/" + HannaId)).StatusCode);
    }

    [Fact]
    public async Task UserWithoutOrganisationMailOrNameSignsInAndOpensThePages()
    {
        using Portal own = new Portal();
        using (DuoSTATIONContext db = new DuoSTATIONContext(own.ConnectionString))
        {
            // Only the login, group, handler flag and auth type are set. Organisation, mail and
            // name stay unset, to check that each page opens without them.
            db.Users.Add(new User { UserId = Guid.NewGuid(), UserLoginName = "nora", UserGroupName = "DUO", UserHandler = true, UserAuthType = "DS" });
            db.SaveChanges();
        }
        HttpClient client = await own.SignIn("nora");

        foreach (string url in new[] { "/", "/cases", "/case/caseDetails/1", "/devices", "/users", "/search", "/info", "/faq", "/kb" })
        {
            Assert.Contains("href=\"/User/Logout\"", await Portal.Page(client, url));
        }
        using (DuoSTATIONContext db = new DuoSTATIONContext(own.ConnectionString))
        {
            // The row is removed after sign-in, and the existing sign-in is still expected to open
            // a page.
            db.Users.Remove(db.Users.Single(U => U.UserLoginName == "nora"));
            db.SaveChanges();
        }
        Assert.Contains("href=\"/User/Logout\"", await Portal.Page(client, "/devices"));
    }

    [Fact]
    public async Task GetPhoneNumberGivesTheMobileOrEmpty()
    {
        HttpClient client = portal.Visitor();

        Assert.Equal("070-123 45 67", await client.GetStringAsync("/User/GetPhoneNumber?name=ulf&groupName=DUO"));
        // An empty answer is expected both for a user without a mobile number and for an unknown
        // name.
        Assert.Equal("", await client.GetStringAsync("/User/GetPhoneNumber?name=admin&groupName="));
        Assert.Equal("", await client.GetStringAsync("/User/GetPhoneNumber?name=nobody&groupName="));
    }
}
