/*
 * Covers the device list, its filters, the device details page and the per-user device list
 * through the portal. View state and filters are set with /Device/SetCookie, here without a
 * session argument, before the request that reads them. One test builds its own Portal so it can
 * add a row without touching the shared fixture's database.
 */
using System.Text.Json;
using DuoStationRepo.Models;
using Xunit;

namespace DuoStationSupport.Tests;

public class DeviceTests : IClassFixture<Portal>
{
    private const string PC001 = "44444444-0000-0000-0000-000000000001";
    private readonly Portal portal;

    public DeviceTests(Portal portal)
    {
        this.portal = portal;
    }

    [Fact]
    public async Task DevicesListGivesEachDeviceWithDebitOrganisationAndUser()
    {
        HttpClient client = await portal.SignIn("ulf");
        await client.PostAsync("/Device/SetCookie?cookie=FilterPreset&value=2", null);
        await client.PostAsync("/Device/SetCookie?cookie=Search&value=PC", null);
        await client.PostAsync("/Device/SetCookie?cookie=PageSize&value=20", null);
        await client.PostAsync("/Device/SetCookie?cookie=GridState&value={\"sort\":\"Type\",\"desc\":true}", null);

        string page = await Portal.Page(client, "/devices");
        // The PC-001 row of GetDevices carries its debit name and amount, its organisation, and
        // its user's department and telephone.
        JsonElement pc = (await Portal.Json(client, "/Device/GetDevices?user=ulf&organisation=Skolan")).EnumerateArray().Single(D => D.GetProperty("Name").GetString() == "PC-001");

        Assert.Contains("preset = 2", page);
        Assert.Contains("pageSize = 20", page);
        Assert.Contains("search = \"PC\"", page);
        Assert.Contains("\\u0022sort\\u0022:\\u0022Type\\u0022", page);
        Assert.Equal(("Leasing dator", 350.0, "Skolan", "Skola", "08-100 05"), (pc.GetProperty("DebitName").GetString(), pc.GetProperty("DebitAmount").GetDouble(), pc.GetProperty("Organization").GetString(), pc.GetProperty("UserDepartment").GetString(), pc.GetProperty("UserTelephone").GetString()));
        // A visitor gets an empty array from the same call.
        Assert.Equal(0, (await Portal.Json(portal.Visitor(), "/Device/GetDevices?user=ulf&organisation=Skolan")).GetArrayLength());
    }

    /// <summary>
    /// Each row pairs a DeviceFilter and a TypeFilter value with the device names expected: alt4
    /// with no type gives all five, and type 7 matches none. Names are sorted before joining, so
    /// server order does not matter.
    /// </summary>
    [Theory]
    [InlineData("alt1", "", "PC-001 TEL-001")]
    [InlineData("alt2", "", "PC-002")]
    [InlineData("alt3", "", "PC-002 SW-001")]
    [InlineData("alt4", "", "PC-001 PC-002 PRN-001 SW-001 TEL-001")]
    [InlineData("alt4", "1", "PC-001 PC-002")]
    [InlineData("alt4", "3", "PRN-001")]
    [InlineData("alt4", "5", "SW-001")]
    [InlineData("alt4", "6", "TEL-001")]
    [InlineData("alt4", "7", "")]
    [InlineData("alt3", "1", "PC-002")]
    public async Task OwnerAndTypeFiltersNarrowTheDevices(string owner, string type, string names)
    {
        HttpClient client = await portal.SignIn("hanna");
        await client.PostAsync("/Device/SetCookie?cookie=DeviceFilter&value=" + owner, null);
        await client.PostAsync("/Device/SetCookie?cookie=TypeFilter&value=" + type, null);

        JsonElement devices = await Portal.Json(client, "/Device/GetDevices?user=ulf&organisation=IT-avdelningen");

        Assert.Equal(names, string.Join(" ", devices.EnumerateArray().Select(D => D.GetProperty("Name").GetString()).Order()));
    }

    [Fact]
    public async Task DeviceDetailsShowOperatingSystemProcessorMemoryAndSoftware()
    {
        HttpClient client = await portal.SignIn("ulf");

        // The details for PC001 must show model, operating system and version, processor, memory,
        // debit name, organisation and a date; GetSoftwares lists its software by name.
        string page = await Portal.Page(client, "/device/devicedetails/" + PC001);
        JsonElement software = await Portal.Json(client, "/Device/GetSoftwares?inventoryId=" + PC001);

        foreach (string text in new[] { "ThinkPad T14", "Windows 11 Pro", "23H2", "Intel Core i5-1235U", "16 GB", "Leasing dator", "Skolan", "2028-08-01" })
        {
            Assert.Contains(text, page);
        }
        Assert.Equal(new[] { "Firefox", "Microsoft Office" }, software.EnumerateArray().Select(S => S.GetProperty("SoftwareName").GetString()));
    }

    [Fact]
    public async Task UserDevicesArePagedAndAllWhenNoSuchUser()
    {
        HttpClient client = await portal.SignIn("ulf");

        // ulf in group DUO gets two devices. An unknown user gets all five, here paged with skip 1
        // and take 2, while totalCount still counts five.
        JsonElement mine = await Portal.Json(client, "/Device/GetUserDevices?name=ulf&groupName=DUO");
        JsonElement all = await Portal.Json(client, "/Device/GetUserDevices?name=nobody&groupName=&skip=1&take=2");

        Assert.Equal(new[] { "PC-001", "TEL-001" }, mine.GetProperty("data").EnumerateArray().Select(D => D.GetProperty("InventoryName").GetString()));
        Assert.Equal(5, all.GetProperty("totalCount").GetInt32());
        Assert.Equal(new[] { "PC-002", "PRN-001" }, all.GetProperty("data").EnumerateArray().Select(D => D.GetProperty("InventoryName").GetString()));
        // GetUserDeviceName answers in plain text: a device name for ulf, an empty string for
        // admin.
        Assert.Equal("PC-001", await client.GetStringAsync("/Device/GetUserDeviceName?name=ulf&groupName=DUO"));
        Assert.Equal("", await client.GetStringAsync("/Device/GetUserDeviceName?name=admin&groupName="));
    }

    [Fact]
    public async Task UserDevicesIgnoreTheLetterCaseOfTheUserName()
    {
        using Portal own = new Portal();
        // A Portal of its own, disposed at the end, keeps the added PC-006 device out of the
        // shared database.
        using (DuoSTATIONContext db = new DuoSTATIONContext(own.ConnectionString))
        {
            // The stored user name is "Ulf" while the query asks for "ulf", and the device must
            // still be listed.
            db.Inventories.Add(new Inventory { InventoryId = Guid.NewGuid(), InventoryName = "PC-006", InventoryType = 101, InventoryUserName = "Ulf" });
            db.SaveChanges();
        }

        JsonElement mine = await Portal.Json(await own.SignIn("ulf"), "/Device/GetUserDevices?name=ulf&groupName=DUO");

        Assert.Equal(new[] { "PC-001", "PC-006", "TEL-001" }, mine.GetProperty("data").EnumerateArray().Select(D => D.GetProperty("InventoryName").GetString()));
    }
}
