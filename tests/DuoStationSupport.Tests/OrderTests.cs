/*
 * Drives ordering, case items and documents through the portal's HTTP endpoints, then opens a
 * DuoSTATIONContext on the fixture's database to check the rows written. Ordering runs in steps on
 * one signed-in client. SubmitItemList picks items, the NewOrder form shows them, and CreateOrder
 * writes the case with its items, event, contact and change log. Case-item tests open a case page
 * first, so the item calls that follow act on that case. Document tests upload base64 content with
 * CreateDocument, find the new document id in the case page's markup and download it through
 * openDocument.
 */
using System.Net;
using System.Text.Json;
using DuoStationRepo.Models;
using Xunit;

namespace DuoStationSupport.Tests;

public class OrderTests : IClassFixture<Portal>
{
    private readonly Portal portal;

    public OrderTests(Portal portal)
    {
        this.portal = portal;
    }

    /// <summary>
    /// Builds the four form fields one picked item posts under model-binding names. For example,
    /// prefix "" and index 1 give "[1].ItemId", "[1].ItemNumber", "[1].ItemName" and
    /// "[1].ItemPrice". The price is always "100".
    /// </summary>
    private static (string, string)[] Item(string prefix, int index, string itemId, string number, string name)
    {
        return new[] { ($"{prefix}[{index}].ItemId", itemId), ($"{prefix}[{index}].ItemNumber", number), ($"{prefix}[{index}].ItemName", name), ($"{prefix}[{index}].ItemPrice", "100") };
    }

    [Fact]
    public async Task ChosenItemsBecomeAnOrderCaseWithItemsEventAndContact()
    {
        HttpClient client = await portal.SignIn("ulf");
        Assert.Contains("/Case/GetItems", await Portal.Page(client, "/Case/ItemsList"));
        Assert.Contains("Bärbar dator 14 tum", await Portal.Page(client, "/items/Bärbar dator"));
        // Clears the order cookies before picking, so the later checks see only this pick.
        await client.PostAsync("/Case/ClearOrderCookies", null);

        HttpResponseMessage picked = await client.PostAsync("/Case/SubmitItemList", Portal.Form(Item("", 0, "66666666-0000-0000-0000-000000000002", "A-200", "Skärm 24 tum").Concat(Item("", 1, "66666666-0000-0000-0000-000000000003", "A-300", "Tangentbord")).ToArray()));
        string form = await Portal.Page(client, "/Case/NewOrder");
        // Item rows post under Items[n] names. ReturnUrl "home/index" sends the client on after
        // the post, and the delivery date is expected in CaseCalcDate.
        HttpResponseMessage ordered = await client.PostAsync("/Case/CreateOrder", Portal.Form(("DeliverTo", "Rum 12"), ("Reference", "REF-7"), ("Description", "Till nya läraren"), ("DeliveryDate", "2099-01-31"), ("ReturnUrl", "home/index"),
            ("Items[0].CaseItemNumber", "A-200"), ("Items[0].CaseItemName", "Skärm 24 tum"), ("Items[0].CaseItemCount", "2"), ("Items[0].CaseItemPrice", "1995"),
            ("Items[1].CaseItemNumber", "A-300"), ("Items[1].CaseItemName", "Tangentbord"), ("Items[1].CaseItemCount", "1"), ("Items[1].CaseItemPrice", "295")));

        Assert.Equal("1", await picked.Content.ReadAsStringAsync());
        Assert.Contains("Ulf Användare", form);
        Assert.Contains("value=\"A-300\"", form);
        // A second NewOrder request is expected to lack A-300, showing that creating the order
        // clears the picked items.
        Assert.DoesNotContain("value=\"A-300\"", await Portal.Page(client, "/Case/NewOrder"));
        Assert.Equal(HttpStatusCode.OK, ordered.StatusCode);
        using DuoSTATIONContext db = new DuoSTATIONContext(portal.ConnectionString);
        Case order = db.Cases.Single(C => C.CaseExternalNumber == "REF-7");
        // The order is expected as case type 2, status 0, reported by the signed-in login and due
        // on the posted delivery date.
        Assert.Equal(((byte?)2, (byte?)0, "ulf", new DateTime(2099, 1, 31)), (order.CaseType, order.CaseStatus, order.CaseReportedBy, order.CaseCalcDate));
        Assert.Contains("Rum 12", order.CaseDescription);
        // Rows are ordered by item number so the comparison with (A-200, 2), (A-300, 1) does not
        // depend on insert order. A null count reads as 0.
        Assert.Equal(new[] { ("A-200", 2), ("A-300", 1) }, db.CaseItems.Where(I => I.CaseId == order.CaseId).OrderBy(I => I.CaseItemNumber).AsEnumerable().Select(I => (I.CaseItemNumber, I.CaseItemCount ?? 0)));
        Assert.Equal("Web order created", db.CaseEvents.Single(E => E.CaseId == order.CaseId).CaseEventText);
        // Exactly one contact row is expected, with role 3 and the user's full name.
        Assert.Equal(((byte?)3, "Ulf Användare"), db.CaseContacts.Where(C => C.CaseId == order.CaseId).Select(C => new ValueTuple<byte?, string>(C.CaseContactRole, C.CaseContactName)).Single());
        Assert.Single(db.ChangeLogCases.Where(L => L.ChangeLogCaseCaseId == order.CaseId));
    }

    [Theory]
    [InlineData("")]
    [InlineData("2020-01-01")]
    public async Task OrderWithoutOrWithAPastDeliveryDateIsDueNow(string deliveryDate)
    {
        HttpClient client = await portal.SignIn("david");

        // Only a reference, a date and one item are posted. "DATE" plus the date keeps each case
        // in the theory apart, for example "DATE" and "DATE2020-01-01".
        await client.PostAsync("/Case/CreateOrder", Portal.Form(("Reference", "DATE" + deliveryDate), ("DeliveryDate", deliveryDate), ("Items[0].CaseItemNumber", "A-300"), ("Items[0].CaseItemCount", "1")));

        using DuoSTATIONContext db = new DuoSTATIONContext(portal.ConnectionString);
        DateTime due = db.Cases.Single(C => C.CaseExternalNumber == "DATE" + deliveryDate).CaseCalcDate!.Value;
        // An empty or past delivery date is expected to give a due time within one minute of the
        // current UTC time.
        Assert.InRange(due, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
    }

    [Fact]
    public async Task OrderWithoutItemsGoesOnToTheReturnUrlWithItsEventAndContact()
    {
        HttpClient client = await portal.SignIn("ulf");

        HttpResponseMessage ordered = await client.PostAsync("/Case/CreateOrder", Portal.Form(("Reference", "NO-ITEMS"), ("ReturnUrl", "home/index")));

        Assert.Equal(HttpStatusCode.OK, ordered.StatusCode);
        // The client follows redirects, so the final request URI shows where ReturnUrl led:
        // "home/index" ends at "/".
        Assert.Equal("/", ordered.RequestMessage!.RequestUri!.AbsolutePath);
        using DuoSTATIONContext db = new DuoSTATIONContext(portal.ConnectionString);
        int caseId = db.Cases.Single(C => C.CaseExternalNumber == "NO-ITEMS").CaseId;
        Assert.Equal("Web order created", db.CaseEvents.Single(E => E.CaseId == caseId).CaseEventText);
        Assert.Single(db.CaseContacts.Where(C => C.CaseId == caseId));
        Assert.Empty(db.CaseItems.Where(I => I.CaseId == caseId));
    }

    [Fact]
    public async Task OrderIsReportedByAndChargedToTheSignedInUser()
    {
        // Only the login cookie goes with the order, so the reporter and customer must come from
        // the sign-in.
        HttpClient client = await portal.SignInCookieOnly("ulf");

        await client.PostAsync("/Case/CreateOrder", Portal.Form(("Reference", "SIGNED-IN"), ("ReturnUrl", "home/index")));

        using DuoSTATIONContext db = new DuoSTATIONContext(portal.ConnectionString);
        Case order = db.Cases.Single(C => C.CaseExternalNumber == "SIGNED-IN");
        Assert.Equal(("ulf", Guid.Parse("11111111-0000-0000-0000-000000000003")), (order.CaseReportedBy, order.CaseCustomerId!.Value));
    }

    [Fact]
    public async Task CaseItemsAddOnlyNewNumbersChangeCountsAndRemoveTheLeftOut()
    {
        HttpClient client = await portal.SignIn("david");
        // Opening case 2's page first is expected to make the next SubmitItemList add to case 2,
        // which GetCaseItems?caseId=2 then confirms.
        await Portal.Page(client, "/case/caseDetails/2");

        HttpResponseMessage added = await client.PostAsync("/Case/SubmitItemList", Portal.Form(Item("", 0, "66666666-0000-0000-0000-000000000001", "A-100", "Bärbar dator").Concat(Item("", 1, "66666666-0000-0000-0000-000000000002", "A-200", "Skärm 24 tum")).ToArray()));
        JsonElement items = await Portal.Json(client, "/Case/GetCaseItems?caseId=2");
        JsonElement laptop = items.EnumerateArray().Single(I => I.GetProperty("CaseItemNumber").GetString() == "A-100");
        // Only the A-100 row is submitted, with count 3. The A-200 row left out of the submission
        // is expected to be removed, leaving one row for case 2.
        HttpResponseMessage updated = await client.PostAsync("/Case/UpdateCaseItems", Portal.Form(("submission[0].CaseItemId", laptop.GetProperty("CaseItemId").ToString()), ("submission[0].CaseId", "2"), ("submission[0].CaseItemNumber", "A-100"), ("submission[0].CaseItemName", "Bärbar dator"), ("submission[0].CaseItemCount", "3")));

        Assert.Equal("2", await added.Content.ReadAsStringAsync());
        Assert.Equal(new[] { "A-100", "A-200" }, items.EnumerateArray().Select(I => I.GetProperty("CaseItemNumber").GetString()));
        Assert.Equal("true", await updated.Content.ReadAsStringAsync());
        using DuoSTATIONContext db = new DuoSTATIONContext(portal.ConnectionString);
        CaseItem kept = db.CaseItems.Single(I => I.CaseId == 2);
        // The kept row is expected to keep its existing CaseItemDate while its count changes.
        Assert.Equal(("A-100", (int?)3, new DateTime(2026, 11, 5, 10, 0, 0)), (kept.CaseItemNumber, kept.CaseItemCount, kept.CaseItemDate!.Value));
        Assert.Contains("Bärbar dator", await Portal.Page(client, "/caseItems/2"));
    }

    [Theory]
    [InlineData("rapport.bin", "rapport.bin")]
    [InlineData("mätdata.xyz", "mätdata.xyz")]
    [InlineData("arkiv.d/anteckningar", "anteckningar.anteckningar")]
    public async Task UploadedDocumentDownloadsWithTheSameBytes(string fileName, string downloadName)
    {
        HttpClient client = await portal.SignIn("hanna");
        // The download is compared byte for byte with this array.
        byte[] bytes = { 1, 2, 3, 250, 0, 42 };

        HttpResponseMessage uploaded = await client.PostAsync("/Case/CreateDocument", Portal.Form(("myFile", Convert.ToBase64String(bytes)), ("fileName", fileName), ("caseId", "3")));
        string details = await Portal.Page(client, "/case/caseDetails/3");
        // Takes the markup before the link text equal to the file name, then keeps what follows
        // the last "/openDocument?docId=" in it, which is that link's id.
        string docId = details.Split("\">" + fileName + "</a>")[0].Split("/openDocument?docId=").Last();
        HttpResponseMessage download = await client.GetAsync("/openDocument?docId=" + docId);

        Assert.Equal("true", await uploaded.Content.ReadAsStringAsync());
        Assert.Equal(bytes, await download.Content.ReadAsByteArrayAsync());
        // Either FileNameStar or the plain FileName is accepted. A name with a folder part, such
        // as "arkiv.d/anteckningar", is expected back as "anteckningar.anteckningar".
        Assert.Equal(downloadName, download.Content.Headers.ContentDisposition!.FileNameStar ?? download.Content.Headers.ContentDisposition.FileName);
    }

    [Fact]
    public async Task UploadThatCannotBeSavedIsRefused()
    {
        HttpClient client = await portal.SignIn("hanna");
        // Deleting the upload folder makes the save fail. The finally block recreates it so later
        // tests on this fixture can still upload.
        Directory.Delete(portal.UploadPath, true);
        try
        {
            HttpResponseMessage uploaded = await client.PostAsync("/Case/CreateDocument", Portal.Form(("myFile", Convert.ToBase64String(new byte[] { 7 })), ("fileName", "borta.txt"), ("caseId", "3")));

            Assert.Equal("false", await uploaded.Content.ReadAsStringAsync());
            using DuoSTATIONContext db = new DuoSTATIONContext(portal.ConnectionString);
            // A refused upload is expected to leave no Documents row behind.
            Assert.Empty(db.Documents.Where(D => D.DocumentName == "borta.txt"));
        }
        finally
        {
            Directory.CreateDirectory(portal.UploadPath);
        }
    }

    [Fact]
    public async Task PdfOpensInlineAndAMissingFileLeadsToTheErrorPage()
    {
        HttpClient client = await portal.SignIn("hanna");
        await client.PostAsync("/Case/CreateDocument", Portal.Form(("myFile", Convert.ToBase64String("%PDF-1.4"u8.ToArray())), ("fileName", "avtal.pdf"), ("caseId", "4")));
        // The first openDocument link on case 4's page is taken as the PDF just uploaded.
        string docId = (await Portal.Page(client, "/case/caseDetails/4")).Split("/openDocument?docId=")[1].Split('"')[0];

        HttpResponseMessage pdf = await client.GetAsync("/openDocument?docId=" + docId);
        // This id has no document behind it, and the redirect is followed to /Case/Error.
        HttpResponseMessage missing = await client.GetAsync("/openDocument?docId=33333333-0000-0000-0000-000000000001");

        Assert.Equal("application/pdf", pdf.Content.Headers.ContentType!.MediaType);
        // A missing Content-Disposition header lets the browser show the PDF inline instead of
        // saving it.
        Assert.Null(pdf.Content.Headers.ContentDisposition);
        Assert.Equal("/Case/Error", missing.RequestMessage!.RequestUri!.AbsolutePath);
    }
}
