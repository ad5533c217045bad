/*
 * Drives case creation and editing through the running portal as a signed-in user, then reads the
 * rows back with a fresh DuoSTATIONContext. IClassFixture gives every test in the class one shared
 * Portal, so cases and events one test writes stay in the database the others see. CreateCase
 * answers with the new id or "0". UpdateCase and the event calls answer "true" or "false".
 */
using DuoStationRepo.Models;
using Xunit;

namespace DuoStationSupport.Tests;

public class CaseEditTests : IClassFixture<Portal>
{
    /// <summary>
    /// Inventory id of the seeded device named PC-001; forms send this id as DeviceName.
    /// </summary>
    private const string PC001 = "44444444-0000-0000-0000-000000000001";
    private readonly Portal portal;

    public CaseEditTests(Portal portal)
    {
        this.portal = portal;
    }

    /// <summary>
    /// A new context per call, so each read sees what the web app has saved.
    /// </summary>
    private DuoSTATIONContext Database()
    {
        return new DuoSTATIONContext(portal.ConnectionString);
    }

    /// <summary>
    /// Any non-success status fails the test here; the body text goes back to the caller for
    /// comparison.
    /// </summary>
    private async Task<string> Post(HttpClient client, string url, params (string Key, string Value)[] fields)
    {
        HttpResponseMessage response = await client.PostAsync(url, Portal.Form(fields));
        response.EnsureSuccessStatusCode();
        return await response.Content.ReadAsStringAsync();
    }

    [Fact]
    public async Task NewCaseFormCreatesTheCaseAndLinksTheDevice()
    {
        HttpClient client = await portal.SignIn("hanna");
        string form = await Portal.Page(client, "/Case/NewCase");

        // No organisation is posted, yet the saved case gets customer id ...0003, and the device
        // link stores the device's name rather than the posted id.
        int caseId = int.Parse(await Post(client, "/Case/CreateCase", ("Name", "Mus fungerar inte"), ("Description", "Musen är död"), ("ReportedBy", "hanna"), ("Type", "3"), ("CaseGroup", "2"), ("DeviceName", PC001)));

        using DuoSTATIONContext db = Database();
        Case myCase = db.Cases.Find(caseId);
        Assert.Contains("name=\"Type\"", form);
        Assert.Contains("name=\"DeviceName\"", form);
        Assert.Equal("Mus fungerar inte", myCase.CaseName);
        Assert.Equal((byte)3, myCase.CaseType);
        Assert.Equal(2, myCase.CaseGroupId);
        Assert.Equal(Guid.Parse("11111111-0000-0000-0000-000000000003"), myCase.CaseCustomerId);
        Assert.Equal("PC-001", db.CaseDevices.Single(D => D.CaseId == caseId).CaseDeviceName);
    }

    [Theory]
    [InlineData("", "3")]
    [InlineData("Utan typ", "")]
    public async Task CreateCaseRefusesAnEmptyRequiredField(string name, string type)
    {
        HttpClient client = await portal.SignIn("hanna");

        // An empty Name or an empty Type each make CreateCase answer "0".
        Assert.Equal("0", await Post(client, "/Case/CreateCase", ("Name", name), ("Type", type), ("ReportedBy", "hanna")));
    }

    [Fact]
    public async Task MailRuleFillsTheFieldsLeftEmpty()
    {
        HttpClient client = await portal.SignIn("ulf");

        // No group, status or assignee is posted. The mail rule for this subject and text (type 1
        // in CasesSettingsTests) supplies type, status, group, assignee and all three categories.
        // This case gets no change-log row.
        int caseId = int.Parse(await Post(client, "/Case/CreateCase", ("Name", "Skrivaren"), ("Description", "toner slut"), ("ReportedBy", "ulf"), ("Type", "1")));

        using DuoSTATIONContext db = Database();
        Case myCase = db.Cases.Find(caseId);
        Assert.Equal(new object[] { (byte)1, (byte)1, 1, "hanna", (byte)1, (byte)1, (byte)1 }, new object[] { myCase.CaseType, myCase.CaseStatus, myCase.CaseGroupId, myCase.CaseAssignedTo, myCase.CaseCategory1, myCase.CaseCategory2, myCase.CaseCategory3 });
        Assert.Empty(db.ChangeLogCases.Where(L => L.ChangeLogCaseCaseId == caseId));
    }

    [Fact]
    public async Task ChangeLogNamesTheNewCaseWhenItsStatusHasLog()
    {
        HttpClient client = await portal.SignIn("ulf");

        // The posted AssignedTo is kept, and Single needs exactly one change-log row, written by
        // the signed-in user with DS_LOG_NEW.
        int caseId = int.Parse(await Post(client, "/Case/CreateCase", ("Name", "Inget nätverk"), ("ReportedBy", "ulf"), ("Type", "5"), ("AssignedTo", "admin")));

        using DuoSTATIONContext db = Database();
        ChangeLogCase log = db.ChangeLogCases.Single(L => L.ChangeLogCaseCaseId == caseId);
        Assert.Equal("ulf", log.ChangeLogCaseUserName);
        Assert.Equal((byte)ChangeLogAction.DS_LOG_NEW, log.ChangeLogCaseAction);
        Assert.Equal("admin", db.Cases.Find(caseId).CaseAssignedTo);
    }

    [Fact]
    public async Task UpdateCaseSavesTheFieldsAndLogsAStatusChangeOnTheCase()
    {
        HttpClient client = await portal.SignIn("hanna");
        await client.PostAsync("/Case/SetCookie?cookie=SelectedType&value=1&session=false", null);

        // The first update sets case 1 to status 3 and links PC001; the events counted right after
        // it are the baseline of 2.
        string working = await Post(client, "/Case/UpdateCase", ("CaseId", "1"), ("Name", "Skrivaren skriver"), ("Type", "1"), ("Status", "3"), ("Organisation", "11111111-0000-0000-0000-000000000003"), ("CategoryLevel1", "1"), ("CategoryLevel2", "0"), ("DeviceName", PC001));
        int eventsBefore = Database().CaseEvents.Count(E => E.CaseId == 1);
        // The second update sets status 9 and sends no DeviceName. It adds exactly one event (type
        // 1002, status 9, by hanna). CategoryLevel2 "0" is stored as null, and the device link's
        // inventory id becomes Guid.Empty.
        string done = await Post(client, "/Case/UpdateCase", ("CaseId", "1"), ("Name", "Skrivaren skriver"), ("Type", "1"), ("Status", "9"), ("Organisation", "11111111-0000-0000-0000-000000000003"), ("CategoryLevel1", "1"), ("CategoryLevel2", "0"));

        using DuoSTATIONContext db = Database();
        Case theCase = db.Cases.Find(1);
        Assert.Equal(new[] { "true", "true" }, new[] { working, done });
        Assert.Equal(("Skrivaren skriver", (byte?)9, (byte?)null), (theCase.CaseName, theCase.CaseStatus, theCase.CaseCategory2));
        Assert.Equal(2, eventsBefore);
        Assert.Equal(3, db.CaseEvents.Count(E => E.CaseId == 1));
        CaseEvent auto = db.CaseEvents.Where(E => E.CaseId == 1).OrderBy(E => E.CaseEventId).Last();
        Assert.Equal(((short?)1002, (byte?)9, "hanna"), (auto.CaseEventType, auto.CaseEventStatus, auto.CaseEventCreatedUser));
        Assert.Equal(Guid.Empty, db.CaseDevices.Single(D => D.CaseId == 1).CaseDeviceInventoryId);
        // An unknown case id gives "false" rather than an error status.
        Assert.Equal("false", await Post(client, "/Case/UpdateCase", ("CaseId", "999"), ("Name", "x")));
    }

    [Fact]
    public async Task CaseEventsAreListedAddedAndEdited()
    {
        HttpClient client = await portal.SignIn("hanna");
        Assert.Contains("name=\"Text\"", await Portal.Page(client, "/newCaseEvent/3"));

        // The event text is unique so Single can find the row again in the shared database.
        string created = await Post(client, "/Case/CreateCaseEvent", ("CaseId", "3"), ("CreatedBy", "hanna"), ("Text", "Kabel bytt"), ("Type", "1003"), ("Time", "2"));
        int caseEventId = Database().CaseEvents.Single(E => E.CaseEventText == "Kabel bytt").CaseEventId;
        string updated = await Post(client, "/Case/UpdateCaseEvent", ("Id", caseEventId.ToString()), ("Text", "Kabel och switch bytt"), ("Type", "1001"), ("Time", "3"));

        Assert.Equal(new[] { "true", "true" }, new[] { created, updated });
        Assert.Contains("Kabel och switch bytt", await Portal.Page(client, "/caseEvents/3"));
        string details = await Portal.Page(client, "/caseEventDetails/" + caseEventId);
        Assert.Contains("Kabel och switch bytt", details);
        // value="3" is the Time posted by the update, so the details show the edited event; an
        // unknown event id gives "false".
        Assert.Contains("value=\"3\"", details);
        Assert.Equal("false", await Post(client, "/Case/UpdateCaseEvent", ("Id", "999"), ("Text", "x")));
    }
}
