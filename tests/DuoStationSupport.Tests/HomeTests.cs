/*
 * Checks the home page for an anonymous visitor and for a signed-in handler, using clients from
 * the shared Portal fixture. Each test reads the decoded HTML and looks only for menu links,
 * article titles and case numbers.
 */
using Xunit;

namespace DuoStationSupport.Tests;

public class HomeTests : IClassFixture<Portal>
{
    private readonly Portal portal;

    public HomeTests(Portal portal)
    {
        this.portal = portal;
    }

    [Fact]
    public async Task VisitorSeesTheMenuAndOnlyTheArticlesForAllInEnglish()
    {
        // Visitor sends the language cookie as "en". Page decodes character references, so titles
        // with å and ä compare as plain text.
        string page = await Portal.Page(portal.Visitor("en"), "/");

        Assert.Contains("href=\"/cases\"", page);
        Assert.Contains("href=\"/User/LoginPartial\"", page);
        Assert.Contains("Driftstopp i helgen", page);
        Assert.Contains("Hur byter jag lösenord?", page);
        Assert.DoesNotContain("Nytt intranät", page);
        Assert.DoesNotContain("Gammal information", page);
        Assert.DoesNotContain("Skrivaren skriver inte ut", page);
    }

    [Fact]
    public async Task SignedInHandlerSeesRecentCasesAndMoreArticlesInSwedish()
    {
        // SignIn posts the login form on a Visitor client, so this page request carries the login
        // cookies and the "sv" language cookie.
        HttpClient client = await portal.SignIn("hanna", "sv");

        string page = await Portal.Page(client, "/");

        Assert.Contains("lang=\"sv\"", page);
        Assert.Contains("href=\"/User/Logout\"", page);
        Assert.Contains("Skrivaren skriver inte ut", page);
        Assert.Contains("DS#000001", page);
        Assert.Contains("Nytt intranät", page);
        Assert.Contains("Serverbyte", page);
        Assert.DoesNotContain("Dold information", page);
        Assert.DoesNotContain("Ny dator till rektorn", page);
    }
}
